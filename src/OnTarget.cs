/*
 * Tracks whether the mouse is held after a press on this object's collider: set on mouse-down over
 * it, cleared on release, and read through GetOnTarget or the field.
 */
using System;
using UnityEngine;

[Serializable]
public class OnTarget : MonoBehaviour
{
        public virtual void Start()
        {
        }
        
        public virtual void Update()
        {
        }
        
        public virtual void OnMouseDown()
        {
            this.onTarget = true;
        }
        
        public virtual void OnMouseUp()
        {
            this.onTarget = false;
        }
        
        public virtual bool GetOnTarget()
        {
            return this.onTarget;
        }
        
        public bool onTarget;
}
