/*
 * At Start, replaces targetObjects with all objects tagged TargetObject, discarding any assigned
 * list.
 */
using UnityEngine;

[System.Serializable]
public class IOSoundManager : MonoBehaviour
{
	public GameObject[] targetObjects;
    public AudioClip[] audioClip;

	void  Start (){targetObjects=GameObject.FindGameObjectsWithTag("TargetObject");}


	void  Main (){}
}
