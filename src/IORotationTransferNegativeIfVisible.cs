/*
 * Holds a master object reference; its Start and Main bodies are empty.
 */
using UnityEngine;

[System.Serializable]
public class IORotationTransferNegativeIfVisible : MonoBehaviour
{
	public GameObject masterObject;
	private Transform initialTransform;

	void  Start (){}
	

	void  Main (){}
}
