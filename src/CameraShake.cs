using UnityEngine;

public class CameraShake : MonoBehaviour 
{
	// Transform of the camera to shake. Grabs the gameObject's transform
	// if null.
	public Transform camTransform;
	
	
	// How long the object should shake for.
	public  float shake ;
	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount = 0.7f;//size of shake
	/// <summary>
	/// shake counts down decreaseFactor per second, so shake 0.5 with factor 1 lasts half a second.
	/// </summary>
	public float decreaseFactor = 1.0f;
	
	Vector3 originalPos;
	
	public static CameraShake Static;



	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
        Static = this;
    }
	
	void OnEnable()
	{
		// Captured on enable. The camera returns to this position whenever the shake runs out.
		originalPos = camTransform.localPosition;
	}
	
	void Update()
	{
        
        if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            
        shake -= Time.deltaTime * decreaseFactor;



        }
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
