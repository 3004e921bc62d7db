/*
 * Carries four condition objects for each of two slots, plus a layer number, as inspector data.
 * Nothing in the class acts on them, so its only effect is the values it exposes to other scripts.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOManageTargetActivityFullSet : MonoBehaviour
{
    public GameObject conditionObject1_Slot1;
    
    public GameObject conditionObject2_Slot1;
    
    public GameObject conditionObject3_Slot1;
    
    public GameObject conditionObject4_Slot1;
    
    public GameObject conditionObject1_Slot2;
    
    public GameObject conditionObject2_Slot2;
    
    public GameObject conditionObject3_Slot2;
    
    public GameObject conditionObject4_Slot2;
    
    public int objectLayer;
    
    public IOManageTargetActivityFullSet()
    {
    }
    
    public void Main()
    {
    }
}
