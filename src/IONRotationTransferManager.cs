/*
 * Keeps every target object in the same slot spinning about z at the fastest rate any of them has
 * reached. Start caches the TargetObject-tagged objects and zeroes the per-slot maxima. Each
 * Update walks slots 0 to totalNumberOfSlots-1, raises a slot's maximum when a member spins
 * faster, then writes that maximum into each member's z angular velocity.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IONRotationTransferManager : MonoBehaviour
{
    public GameObject[]? targetObjects;
    
    public int totalNumberOfSlots;
    
    /// <summary>
    /// Indexed by slot number, so it needs at least totalNumberOfSlots entries.
    /// </summary>
    public float[] maxAngularVelocitySlot;
    
    public IONRotationTransferManager()
    {
    }
    
    public virtual void Start()
    {
        // Filled only here, so objects tagged later are not included.
        this.targetObjects = GameObject.FindGameObjectsWithTag("TargetObject");
        for(int i = 0; i < this.totalNumberOfSlots; i++)
            this.maxAngularVelocitySlot[i] = 0;
    }
    
    public virtual void Update()
    {
        for(int i = 0; i < this.totalNumberOfSlots; i++)
        {
            for(int j = 0; j < targetObjects.Length; j++)
            {
                // Objects whose slot lies outside 0 to totalNumberOfSlots-1 are never touched.
                if(((IONHandleSlotForTargetObject)targetObjects[j].GetComponent(typeof(IONHandleSlotForTargetObject))).slot == i)
                {
                    // The maximum only grows in size, either way round, so a slot keeps its peak z
                    // spin and never slows down through this script.
                    if(Mathf.Abs(((Rigidbody)targetObjects[j].GetComponent(typeof(Rigidbody))).angularVelocity.z) > Mathf.Abs(this.maxAngularVelocitySlot[i]))
                    {
                        // The signed value is stored, so direction follows whichever object set
                        // the peak: peaks of 2 then -3 store -3 and turn every member the other
                        // way.
                        this.maxAngularVelocitySlot[i] = ((Rigidbody)targetObjects[j].GetComponent(typeof(Rigidbody))).angularVelocity.z;
                    }
                    Vector3 angularVelocity = ((Rigidbody)targetObjects[j].GetComponent(typeof(Rigidbody))).angularVelocity;
                    angularVelocity.z = this.maxAngularVelocitySlot[i];
                    ((Rigidbody)targetObjects[j].GetComponent(typeof(Rigidbody))).angularVelocity = angularVelocity;
                }
            }
        }
    }
    
    public void Main()
    {
    }
}
