/*
 * Applies the same exclusive-target rule to five target objects. Once exactly one target holds a
 * snapped movable object, the other four are switched off through their objectDisabled flag. All
 * five are switched back on when none is snapped or any of them reports that it was picked. Start
 * pairs each slot once with a MovableObject-tagged object on the slot's layer. Update evaluates
 * the IOTargetObjectProperties2 flags of all five targets every frame and writes the result back
 * into those same components.
 */
using UnityEngine;

[System.Serializable]
public class IOHandleTargetAvailabilitySetOf5 : MonoBehaviour {

	/// <summary>
	/// Inspector slots for the five targets. Update dereferences each one every frame with no null
	/// test, so all five must be set and each must have an IOTargetObjectProperties2 component, or
	/// the frame throws before any later block runs.
	/// </summary>
	public GameObject object1;
	public GameObject object2;
	public GameObject object3;
	public GameObject object4;
	public GameObject object5;
	
	/// <summary>
	/// Snapshot of active MovableObject-tagged objects taken in Start; it is not refreshed
	/// afterwards.
	/// </summary>
	GameObject[] movableObjects;
	/// <summary>
	/// One field per slot, each holding the tagged object found on that slot's layer. It stays null
	/// when no tagged object shares the layer. When several do, the last one in the array
	/// overwrites the earlier ones.
	/// </summary>
	GameObject relevantMovableObject1;
	GameObject relevantMovableObject2;
	GameObject relevantMovableObject3;
	GameObject relevantMovableObject4;
	GameObject relevantMovableObject5;
	
	/// <summary>
	/// Scans every tagged object once against all five slots. A single tagged object can therefore
	/// be recorded in several fields when targets share a layer.
	/// </summary>
	public void  Start (){
		movableObjects = GameObject.FindGameObjectsWithTag("MovableObject");
		foreach(GameObject goj in movableObjects) {
			// The implicit GameObject-to-bool test skips an unassigned or destroyed slot, so
			// reading .layer on it cannot throw here.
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
			// Fifth slot, handled like the others. Adding a sixth target would need another field,
			// another check here and new terms in every Update block.
			if( object5 && (goj.layer == object5.layer) ) {
				relevantMovableObject5 = goj;
			}
		}
	}

	/// <summary>
	/// Each frame runs six blocks in a fixed order. An all-clear block comes first, then one block
	/// per target for the case where only that target is snapped, then a final block that
	/// re-enables everything on a pick. Because later blocks overwrite earlier writes, moving the
	/// pick block earlier would let a snapped target disable the others even after something was
	/// picked.
	/// </summary>
	public void  Update (){
		
		
		// The first six tests are mutually exclusive; at most one passes. For example, with only
		// object4 snapped, the object4 block enables object4 and disables 1, 2, 3 and 5. With
		// object2 and object5 both snapped, none of them passes and all flags stay as the previous
		// frame left them. In the object5 block the disabled targets are written in the order 1,
		// 3, 2, 4, which has no effect because all five are written within the same frame. The
		// closing pick check then overrides any of these outcomes by setting all five
		// objectDisabled flags to false.
		if( !((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos &&
			!((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
		}

		
		// should only target object1
		if( ((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos &&
			!((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object2
		if( ((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos &&
			!((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object3
		if( ((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos &&
			!((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object4
		if( ((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos &&
			!((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		// should only target object5
		if( ((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos && 
			!((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos &&
			!((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).movableObjectSnappedIntoTargetPos) {
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = true;
		}
		
		// if one of the target objects was picked up, all target objects are available
		if( ((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked ||
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).targetObjectWasPicked) {
			((IOTargetObjectProperties2)object1.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object2.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object3.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object4.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
			((IOTargetObjectProperties2)object5.GetComponent( typeof(IOTargetObjectProperties2) )).objectDisabled = false;
		}
		
	}}
