/*
 * Start keeps a reference to its own Transform, which follows later moves rather than saving the
 * starting pose.
 */
using UnityEngine;

[System.Serializable]
public class h : MonoBehaviour
{
	public GameObject masterObject;
	private Transform initialTransform;
	
	public void Start () {
		initialTransform = transform;
	
	}
}
