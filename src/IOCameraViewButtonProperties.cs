/*
 * Holds a public child reference and, on start, finds the object tagged "TheGame".
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraViewButtonProperties : MonoBehaviour
{
    private GameObject theGame;
    public GameObject child1;

    public IOCameraViewButtonProperties()
    {
    }

    public virtual void Start() => theGame = GameObject.FindGameObjectWithTag("TheGame");
}
