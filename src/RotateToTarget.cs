/*
 * Spins the object about z when the player drags horizontally after pressing on it. The mouse
 * callbacks set onTarget, and each held frame adds the Mouse X axis to zRotation, writing x and y
 * rotation as zero.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateToTarget : MonoBehaviour
{
        public RotateToTarget()
        {
            this.boundary = new Vector3(100f, 100f, 100f);
        }
        
        public virtual void Update()
        {
            if (this.onTarget)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // Restarting from the object's current angle at each press makes a drag
                    // continue from where the object is, not from an older stored value.
                    this.zRotation = transform.eulerAngles.z;
                }
                
                if (Input.GetMouseButton(0))
                {
                    this.zRotation += Input.GetAxis("Mouse X");
                    transform.eulerAngles = new Vector3(0, 0, this.zRotation);
                }
            }
        }
        
        public virtual void OnMouseDown()
        {
            this.onTarget = true;
        }
        
        public virtual void OnMouseUp()
        {
            this.onTarget = false;
        }
        
        public float zRotation;
        
        public Vector3 currentScreenPoint;
        
        public Vector3 boundary;
        
        public bool onTarget;
}
