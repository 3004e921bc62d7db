/*
 * Looks up the object tagged DataBank once at start, alongside inspector-set references to a child
 * and a menu.
 */
using System;
using UnityEngine;

[Serializable]
public class IOUSureMenuItemProperties : MonoBehaviour
{
	public virtual void Start()
	{
		this.dataBank = GameObject.FindGameObjectWithTag("DataBank");
	}
	
	private GameObject dataBank;
	
	public GameObject child;
	
	public GameObject uSureMenu;
}
