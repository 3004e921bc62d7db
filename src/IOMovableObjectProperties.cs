/*
 * Sets movableWasPicked when the mouse is pressed on this object's collider and clears it on
 * release, so the flag is true exactly while the button is held.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOMovableObjectProperties : MonoBehaviour
{
    public bool movableWasPicked;
    
    public IOMovableObjectProperties()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseDown()
    {
        this.movableWasPicked = true;
    }
    
    public virtual void OnMouseUp()
    {
        this.movableWasPicked = false;
    }
    
    public void Main()
    {
    }
}
