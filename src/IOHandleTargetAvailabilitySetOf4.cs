/*
 * Makes four target objects exclusive of each other. When a movable object has snapped into
 * exactly one target, the other three are marked disabled. All four are released again when
 * nothing is snapped or when any target reports that it was picked. Start runs once and records,
 * for each target slot, an object tagged MovableObject that sits on the same layer. Update runs
 * every frame and works only through each target's IOTargetObjectProperties2 component: it reads
 * movableObjectSnappedIntoTargetPos and targetObjectWasPicked and writes objectDisabled.
 */
using UnityEngine;

[System.Serializable]
public class IOHandleTargetAvailabilitySetOf4 : MonoBehaviour {

	/// <summary>
	/// Target slots assigned in the Inspector. Start tolerates an empty slot, but Update calls
	/// GetComponent on all four without a check, so each slot must be assigned and must carry an
	/// IOTargetObjectProperties2 component.
	/// </summary>
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject object4;

	/// <summary>
	/// Filled once in Start with the objects tagged MovableObject that are active at that moment;
	/// objects spawned or activated later are not added.
	/// </summary>
	GameObject[] movableObjects;
	/// <summary>
	/// Holds the tagged object that shares object1's layer, and the fields below do the same for
	/// the other slots. If several tagged objects share that layer, the one found last in the array
	/// is kept. With no match the field stays null.
	/// </summary>
	GameObject relevantMovableObject1;
	GameObject relevantMovableObject2;
	GameObject relevantMovableObject3;
	GameObject relevantMovableObject4;

	/// <summary>
	/// Matches targets to movable objects by layer alone. If two targets share a layer, both slots
	/// receive the same tagged object.
	/// </summary>
	public void  Start (){
		movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
		foreach(GameObject goj in movableObjects) {
			// Unity's bool conversion treats an unassigned or destroyed slot as false, so the &&
			// stops before .layer is read. The four checks are independent, so one tagged object
			// can fill several slots whose layers are equal.
			if( object1 && (goj.layer == object1.layer) ) {
				relevantMovableObject1 = goj;
			}
			if( object2&& (goj.layer == object2.layer) ) {
				relevantMovableObject2 = goj;
			}
			if( object3 && (goj.layer == object3.layer) ) {
				relevantMovableObject3 = goj;
			}
			if( object4 && (goj.layer == object4.layer) ) {
				relevantMovableObject4 = goj;
			}
		}
	}

	/// <summary>
	/// Rebuilds every target's objectDisabled flag each frame from the current snap and pick flags,
	/// fetching the component again for each read and write. The blocks run in order and later ones
	/// overwrite earlier ones, so the final pick check always decides the result.
	/// </summary>
	public void  Update (){
	
		// At most one of the first five blocks matches in a frame: the all-clear block when no
		// target is snapped, or the block for the single snapped target. With only object2
		// snapped, object2 is enabled and objects 1, 3 and 4 are disabled. With object1 and
		// object3 both snapped, no block matches and every objectDisabled keeps last frame's
		// value. If any target then reports targetObjectWasPicked, the last block re-enables all
		// four, even one that is snapped.
		if( !((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
		}

		// should only target object1
		if( ((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object2
		if( ((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object3
		if( ((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object4
		if( ((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// if one of the target objects was picked up, all target objects are available
		if( ((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ) {
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
		}
	}}
