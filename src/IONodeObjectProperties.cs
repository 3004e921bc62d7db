using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

/// <summary>
/// Holds a picked flag that this class never sets.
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
    }
    
    public void Main()
    {
    }
}
