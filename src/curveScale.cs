/*
 * Scales x and y to the curve's value, sampled at a position that advances by speed per second and
 * resets after passing 1; z stays 1. For example, a speed of 0.5 gives a cycle of about two
 * seconds.
 */
using UnityEngine;

public class curveScale : MonoBehaviour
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
		//curve representing the scale over time
		float currScale = curve.Evaluate (increment);
		thisTransform.localScale = new Vector3 (currScale, currScale, 1);
		//reset increment
		if (increment > 1)
			increment = 0;
	}
}
