using UnityEngine;

/// <summary>
/// Spins the object about its local up axis.
/// </summary>
public class haliblades : MonoBehaviour {

	public float rotationspeed;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	// rotationspeed is in degrees per second.
	transform.Rotate(Vector3.up * rotationspeed* Time.deltaTime);
	}
}
