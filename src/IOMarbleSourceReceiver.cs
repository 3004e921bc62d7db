/*
 * Each time a collider leaves this object's trigger, spawns a cannonball copy at this object's
 * position and destroys it after lifeOfTheMarble seconds, 5 by default.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOMarbleSourceReceiver : MonoBehaviour
{
    public GameObject cannonball;
    
    public Vector3 initialPos;
    
    public int lifeOfTheMarble;
    
    public IOMarbleSourceReceiver()
    {
        this.lifeOfTheMarble = 5;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        // Refreshed on every exit, so the spawn point follows this object if it moves.
        this.initialPos = transform.position;
        GameObject marble = (GameObject)UnityEngine.Object.Instantiate(this.cannonball, this.initialPos, Quaternion.identity);
        UnityEngine.Object.Destroy(marble, this.lifeOfTheMarble);
    }
    
    public virtual void Update()
    {
    }
    
    public void Main()
    {
    }
}
