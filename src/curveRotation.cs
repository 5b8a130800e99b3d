/*
 * Sets the z rotation each frame to the curve's value in degrees, sampled at a position that
 * advances by speed per second and wraps to 0 after passing 1.
 */
using UnityEngine;

public class curveRotation : MonoBehaviour
{

	public AnimationCurve curve;
	public float speed;
	float increment;
	Transform thisTransform;

	
	void Start ()
	{
		thisTransform = GetComponent<Transform> ();
	}

	void Update ()
	{
		increment += (speed * Time.deltaTime);
		//curve representing the rotation over time
		thisTransform.rotation = Quaternion.Euler (0, 0, curve.Evaluate (increment));
		//reset increment
		if (increment > 1)
			increment = 0;
	}
}
