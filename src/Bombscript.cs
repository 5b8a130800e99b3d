using UnityEngine;

public class Bombscript : MonoBehaviour
{


	public int time;
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		// Rises one world unit per second until destroyed, time seconds after the first frame.
		transform.position += Vector3.up*1*Time.deltaTime;
		Invoke ("moveup", time);
	
	}

	void moveup ()
	{
		Destroy (this.gameObject);
	}
}
