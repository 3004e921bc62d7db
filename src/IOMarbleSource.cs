/*
 * Spawns a copy of cannonball at this object's current position every isTimeForNewGeneration
 * seconds, and destroys each copy lifeOfTheMarble seconds later.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IOMarbleSource : MonoBehaviour
{
    public GameObject? cannonball;
    
    public Vector3 initialPos;
    
    public float isTimeForNewGeneration;
    
    public float passedTime;
    
    public int lifeOfTheMarble;
    
    public object? projectile;
    
    public IOMarbleSource()
    {
        this.isTimeForNewGeneration = 10;
        this.lifeOfTheMarble = 20;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        this.initialPos = transform.position;
        // passedTime starts at 0, so the first marble appears after one full interval. With the
        // defaults, marbles appear at 10 s, 20 s and so on, and each lives 20 s.
        if(this.passedTime >= this.isTimeForNewGeneration)
        {
            this.projectile = (GameObject)UnityEngine.Object.Instantiate(this.cannonball, this.initialPos, Quaternion.identity);
            UnityEngine.Object.Destroy((UnityEngine.Object)this.projectile, this.lifeOfTheMarble);
            this.passedTime = 0;
        }
        this.passedTime = this.passedTime + Time.deltaTime;
    }
    
    public void Main()
    {
    }
}
