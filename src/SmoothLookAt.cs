/*
 * Turns its object toward target in LateUpdate, after other scripts have moved things that frame.
 * In smooth mode it slerps damping·deltaTime of the way each frame, 0.1 at 60 fps with damping 6,
 * so it eases in; otherwise LookAt snaps it. A null target leaves it untouched.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[AddComponentMenu("Camera-Control/Smooth Look At")]
[Serializable]
public class SmoothLookAt : MonoBehaviour
{
        public SmoothLookAt()
        {
            this.damping = 6f;
            this.smooth = true;
        }
        
        public virtual void LateUpdate()
        {
            if (this.target)
            {
                if (this.smooth)
                {
                    Quaternion rotation = Quaternion.LookRotation(this.target.position - transform.position);
                    transform.rotation = Quaternion.Slerp(
                                transform.rotation, 
                                rotation, 
                                Time.deltaTime * this.damping);
                }
                else
                {
                    transform.LookAt(this.target);
                }
            }
        }
        
        public virtual void Start()
        {
            // Frozen rotation stops physics from turning the body against this script.
            if (GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().freezeRotation = true;
            }
        }
        
        public Transform target;
        
        public float damping;
        
        public bool smooth;
}
