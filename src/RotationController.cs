using UnityEngine;

public class RotationController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Holds the world rotation at identity every frame, whatever the parent does.
		transform.rotation = Quaternion.identity;
	}
}
