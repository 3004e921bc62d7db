/*
 * Sets cameraSwipeIsDisabled every frame based on whether any rotating reflector it watches
 * reports active. Which reflectors it watches depends on how many of the eight slots are assigned:
 * slots 1–2 only, slots 1–4 only, or all eight. Each group sets the flag true if any of its
 * reflectors is active and false otherwise. Any other pattern of assigned slots matches no branch,
 * so the flag keeps its last value.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleCameraForRotatingReflector : MonoBehaviour
{
	public GameObject rotatingReflector1;

	public GameObject rotatingReflector2;

	public GameObject rotatingReflector3;

	public GameObject rotatingReflector4;

	public GameObject rotatingReflector5;

	public GameObject rotatingReflector6;

	public GameObject rotatingReflector7;

	public GameObject rotatingReflector8;

	/// <summary>
	/// Keeps its inspector value until one of the three slot patterns matches.
	/// </summary>
	public bool cameraSwipeIsDisabled;

	public IOHandleCameraForRotatingReflector()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Uses Unity's object truth test, so unassigned or destroyed slots count as false; a
		// reflector destroyed at runtime changes the pattern and can stop it from matching.
		if (rotatingReflector1 && rotatingReflector2 && !rotatingReflector3 && !rotatingReflector4 && !rotatingReflector5 && !rotatingReflector6 && !rotatingReflector7 && !rotatingReflector8)
		{
			if (((IOHandleRotatingReflector)rotatingReflector1.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector2.GetComponent(typeof(IOHandleRotatingReflector))).active)
			{
				cameraSwipeIsDisabled = true;
			}
			else
			{
				cameraSwipeIsDisabled = false;
			}
		}
		// The three patterns cannot match at the same time, so at most one branch writes the flag
		// in any frame.
		if (rotatingReflector1 && rotatingReflector2 && rotatingReflector3 && rotatingReflector4 && !rotatingReflector5 && !rotatingReflector6 && !rotatingReflector7 && !rotatingReflector8)
		{
			if (((IOHandleRotatingReflector)rotatingReflector1.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector2.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector3.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector4.GetComponent(typeof(IOHandleRotatingReflector))).active)
			{
				cameraSwipeIsDisabled = true;
			}
			else
			{
				cameraSwipeIsDisabled = false;
			}
		}
		// For example, with all eight slots assigned and only reflector 6 active, the flag becomes
		// true; with all eight inactive, it becomes false.
		if (rotatingReflector1 && rotatingReflector2 && rotatingReflector3 && rotatingReflector4 && rotatingReflector5 && rotatingReflector6 && rotatingReflector7 && rotatingReflector8)
		{
			if (((IOHandleRotatingReflector)rotatingReflector1.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector2.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector3.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector4.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector5.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector6.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector7.GetComponent(typeof(IOHandleRotatingReflector))).active || ((IOHandleRotatingReflector)rotatingReflector8.GetComponent(typeof(IOHandleRotatingReflector))).active)
			{
				cameraSwipeIsDisabled = true;
			}
			else
			{
				cameraSwipeIsDisabled = false;
			}
		}
	}
}
