/*
 * Holds a public integer activity flag for a camera path; Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraPathProperties : MonoBehaviour
{
    // 0 = not active 1 = active
    public int isActive;

    public IOCameraPathProperties()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
