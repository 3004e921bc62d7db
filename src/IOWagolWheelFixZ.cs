/*
 * Each frame zeroes the transform's z and then y Euler angles in two separate writes, leaving only
 * its rotation about x.
 */
using System;
using UnityEngine;

[Serializable]
public class IOWagolWheelFixZ : MonoBehaviour
{
    public IOWagolWheelFixZ()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vector3 angles = this.transform.eulerAngles;
        angles.z = 0;
        this.transform.eulerAngles = angles;

        angles = this.transform.eulerAngles;
        angles.y = 0;
        this.transform.eulerAngles = angles;
    }
}
