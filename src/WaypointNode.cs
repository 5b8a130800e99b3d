/*
 * When destroyed in the editor outside play mode, removes this node's entry from the
 * WaypointManager's waypointNodes list.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaypointNode : MonoBehaviour
{
	public void OnDestroy(){
		if (Application.isEditor && !Application.isPlaying) {
			int removeIndex = FindObjectOfType<WaypointManager>().waypointNodes.FindIndex(
				x => x.transform.GetComponent<WaypointNode> ().transform == this.transform
			);
			// FindIndex returns -1 when the node is absent, and then nothing is removed.
			if(removeIndex != FindObjectOfType<WaypointManager>().waypointNodes.Count
				&& removeIndex >= 0){
				FindObjectOfType<WaypointManager>().waypointNodes.RemoveAt(removeIndex);
			}
		}
	}
}
