/*
 * Each frame, eases the camera toward the first object tagged MovableObject, raised by offset.y
 * and shifted by offset.z. The x offset depends on horizontal input: it is added when the input is
 * positive, subtracted when negative, and dropped at zero.
 */
using UnityEngine;

[System.Serializable]
public class IOCameraFollow : MonoBehaviour
{
	private GameObject target;
	public Vector3 offset;
	public float lerpValue;
	
	/// <summary>
	/// Serialized Inspector values replace these defaults after construction.
	/// </summary>
	public IOCameraFollow () {
		offset = new Vector3(0,5,-0);
		lerpValue = 5.0f;
	}
	
	public void Start () {
	
	}
	
	public void Update () {
		// Searched again every frame. Update throws if no object carries the tag.
		target=GameObject.FindGameObjectWithTag("MovableObject");
		if(Input.GetAxis("Horizontal") > 0 ){
			// Lerp by deltaTime times lerpValue closes a fraction of the gap each frame. At 60 fps
			// with 5.0, that is about 0.083 of the remaining distance.
			transform.position = Vector3.Lerp(transform.position, new Vector3( target.transform.position.x + offset.x,
										target.transform.position.y + offset.y ,
										target.transform.position.z + offset.z),
										Time.deltaTime * lerpValue);
		}
		else if(Input.GetAxis("Horizontal") < 0 ){
			transform.position = Vector3.Lerp(transform.position, new Vector3( target.transform.position.x - offset.x,
										target.transform.position.y + offset.y ,
										target.transform.position.z + offset.z),
										Time.deltaTime * lerpValue);
		}
		else{
			transform.position = Vector3.Lerp(transform.position, new Vector3( target.transform.position.x,
										target.transform.position.y + offset.y ,
										target.transform.position.z + offset.z),
										Time.deltaTime * lerpValue);
		}
		
	}
}
