using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the waypoint nodes; a node removes itself from the list when destroyed while editing.
/// </summary>
public class WaypointManager : MonoBehaviour
{
    public List<GameObject> waypointNodes = new List<GameObject>();
}
