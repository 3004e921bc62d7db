using System;
using UnityEngine;

/// <summary>
/// This class has no members, so adding it to an object does nothing.
/// </summary>
[Serializable]
public class IOWaypointMover : MonoBehaviour
{
}
