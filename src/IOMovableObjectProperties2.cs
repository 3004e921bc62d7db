/*
 * Per-piece state read and written by IOMainGameEngine3: the dragged flag, the rest position and
 * rotation recorded in its Start, the snap counter and a level-based ID. OnMouseDrag raises the
 * flag each frame while the button is held, and OnMouseUp drops it.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOMovableObjectProperties2 : MonoBehaviour
{
    public bool movableObjectWasPicked;
    
    public Vector3 initialPosition;
    
    public Vector3 initialRotation;
    
    /// <summary>
    /// A value of 0 means the piece is free; any other value hides the piece and disables its
    /// collider.
    /// </summary>
    public int movableObjectSnappedIntoAtLeastOneTargetPos;
    
    public int IOID;
    
    public IOMovableObjectProperties2()
    {
        this.initialPosition = new Vector3(0,0,0);
        this.initialRotation = new Vector3(0,0,0);
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseDrag()
    {
        this.movableObjectWasPicked = true;
    }
    
    public virtual void OnMouseUp()
    {
        this.movableObjectWasPicked = false;
    }
    
    public void Main()
    {
    }
}
