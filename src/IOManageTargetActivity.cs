/*
 * Carries two condition objects and a layer number as inspector data; Start does nothing.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOManageTargetActivity : MonoBehaviour
{
    public GameObject conditionObject1;
    
    public GameObject conditionObject2;
    
    public int objectLayer;
    
    public IOManageTargetActivity()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public void Main()
    {
    }
}
