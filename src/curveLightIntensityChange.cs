using UnityEngine;

public class curveLightIntensityChange : MonoBehaviour
{

	public AnimationCurve curve;
	float targetToReach;
	Light thisLight;
	float incrementStep;

	[Range(0f,1f)]
	public float speed = 1f;

	void Start ()
	{
		thisLight = GetComponent<Light> ();
	}

	/// <summary>
	/// The curve is sampled over 0 to 1 and wraps; at speed 0.5 one cycle takes about two seconds.
	/// </summary>
	void Update ()
	{
		//curve representing the intensity of this light over the time
		thisLight.intensity = curve.Evaluate (incrementStep);
		//increment evaluator
		incrementStep += (speed * Time.deltaTime);
		//reset the evaluator when is the case
		if (incrementStep > 1)
			incrementStep = 0;
	}
}
