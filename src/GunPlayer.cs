/*
 * Keeps a looping "idle2" animation playing by re-issuing the 0.4 second crossfade every frame.
 */
using UnityEngine;

public class GunPlayer : MonoBehaviour
{
	public  Animation AnimationComponentShadow;
	int index;
	void Start ()
	{
		AnimationComponentShadow.wrapMode = WrapMode.Loop;
		AnimationComponentShadow.CrossFade ("idle2", 0.4f);
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		AnimationComponentShadow.CrossFade ("idle2", 0.4f);
	}
}
