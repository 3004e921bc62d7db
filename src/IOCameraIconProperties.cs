/*
 * On start, finds the object tagged "TheGame" and keeps it in a private field.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraIconProperties : MonoBehaviour
{
    private GameObject theGame;

    public IOCameraIconProperties()
    {
    }

    public virtual void Start() => theGame = GameObject.FindGameObjectWithTag("TheGame");
}
