/*
 * Both Start and Update are empty, so attaching this component changes nothing at run time.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOMovingPlatformParallel : MonoBehaviour
{
    public IOMovingPlatformParallel()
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
