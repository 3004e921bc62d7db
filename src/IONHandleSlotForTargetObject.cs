/*
 * Holds the slot index that IONRotationTransferManager compares with its loop counter to group
 * target objects.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IONHandleSlotForTargetObject : MonoBehaviour
{
    public int slot;
    
    public IONHandleSlotForTargetObject()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public void Main()
    {
    }
}
