/*
 * Finds the object tagged TheGame in Start and keeps it in theGame; child is a reference set in
 * the inspector.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Internal;

[System.Serializable]
public class IONewGameButtonProperties : MonoBehaviour
{
    private GameObject? theGame;
    
    public GameObject? child;
    
    public IONewGameButtonProperties()
    {
    }
    
    public virtual void Start()
    {
        this.theGame = GameObject.FindGameObjectWithTag("TheGame");
    }
    
    public void Main()
    {
    }
}
