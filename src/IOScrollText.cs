/*
 * Scrolls the UVs of the first child skinned mesh by scrollUV units per second, shifting every
 * vertex each frame.
 */
using UnityEngine;

[System.Serializable]

public class IOScrollText:MonoBehaviour
{
	public Vector2 scrollUV;
	public GameObject attachedObject;
	private Mesh mesh;
	private Vector2[] uv;
	
	public IOScrollText ()
	{
	}
	
	public virtual void Start ()
	{
		mesh = ((SkinnedMeshRenderer)(GetComponentInChildren (typeof(SkinnedMeshRenderer)))).sharedMesh;
		// Instantiating a copy and assigning it back keeps the per-frame UV edits off the shared
		// mesh asset and any other renderer using it.
		mesh = (Mesh)(UnityEngine.Object.Instantiate (mesh));
		((SkinnedMeshRenderer)(GetComponentInChildren (typeof(SkinnedMeshRenderer)))).sharedMesh = mesh;
	}
	
	public virtual void Update ()
	{
		uv = mesh.uv;
		for (int index = 0; index < uv.Length; ++index) {
			uv [index] = uv [index] + (scrollUV * Time.deltaTime);
		}
		mesh.uv = uv;
	}
}
