/*
 * While this object is active, the camera animator is halted and the camera is pinned at a fixed
 * point; disabling the object resumes the animator.
 */
using UnityEngine;

public class StopCamerAnimation : MonoBehaviour {

	public Animator cameraAnimator;

	void OnEnable()
	{
		cameraAnimator.enabled = false;
		cameraAnimator.GetComponent<Transform>().position=new Vector3(20f,197.3f,-99f);
	}

	void OnDisable()
	{
		if(cameraAnimator!=null)
		{
			cameraAnimator.enabled = true;
		}
	}
}
