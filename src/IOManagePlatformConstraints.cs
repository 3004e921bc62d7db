/*
 * While the slot on this same object holds a piece, clears its rigidbody constraints every frame.
 * It then freezes only the z position, so the slot can move in x and y and turn freely.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOManagePlatformConstraints : MonoBehaviour
{
    public IOManagePlatformConstraints()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if(((IOTargetObjectProperties2)gameObject.GetComponent(typeof(IOTargetObjectProperties2))).movableObjectSnappedIntoTargetPos)
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            // This assignment replaces the previous one, so the net result is z position frozen
            // and nothing else.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
        }
    }
    
    public void Main()
    {
    }
}
