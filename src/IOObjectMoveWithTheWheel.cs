/*
 * Each frame places this object at attachmentPoint's position plus shift, so it follows the point
 * without taking on its rotation.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOObjectMoveWithTheWheel : MonoBehaviour
{
    public Vector3 shift;
    
    public Transform? attachmentPoint;
    
    public IOObjectMoveWithTheWheel()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // The three writes give the same result as one assignment of attachmentPoint.position plus
        // shift. For example, a point at (2,1,0) with shift (0,0.5,0) gives (2,1.5,0).
        Vector3 position = gameObject.transform.position;
        position.x = this.attachmentPoint.position.x + this.shift.x;
        gameObject.transform.position = position;
        
        position = gameObject.transform.position;
        position.y = this.attachmentPoint.position.y + this.shift.y;
        gameObject.transform.position = position;
        
        position = gameObject.transform.position;
        position.z = this.attachmentPoint.position.z + this.shift.z;
        gameObject.transform.position = position;
    }
    
    public void Main()
    {
    }
}
