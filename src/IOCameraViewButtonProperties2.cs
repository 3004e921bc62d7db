/*
 * On start, finds the object tagged "TheGame" and stores it privately.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraViewButtonProperties2 : MonoBehaviour
{
    private GameObject theGame;

    public IOCameraViewButtonProperties2()
    {
    }

    public virtual void Start() => theGame = GameObject.FindGameObjectWithTag("TheGame");
}
