/*
 * Unity component holding three button object references plus amplitude, duration and a
 * text-active flag as public Inspector fields.
 */
using UnityEngine;

[System.Serializable]
public class IOHandleSelectCharacterText : MonoBehaviour {
	public GameObject maleButton ;
	public GameObject femaleButton ;
	public GameObject characterSelectButton ;
	public float amplitude ;
	public float duration = 1 ;
	public bool textActive = false ;
	
	/// <summary>
	/// Start and Main are empty virtual methods that subclasses can override.
	/// </summary>
	public virtual void  Start (){}
	
	public virtual void  Main (){}
}
