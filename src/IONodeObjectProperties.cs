using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

/// <summary>
/// Holds the picked flag of a node object: set while it is dragged, cleared on release.
/// </summary>
[System.Serializable]
public class IONodeObjectProperties : MonoBehaviour
{
    public bool nodeObjectWasPicked;
    
    public IONodeObjectProperties()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseDrag()
    {
        this.nodeObjectWasPicked = true;
    }
    
    public virtual void OnMouseUp()
    {
        this.nodeObjectWasPicked = false;
    }
    
    public void Main()
    {
    }
}
