/*
 * Alternates a menu character between "idle2" and "shootfp". After the first idletime seconds it
 * shoots for shoottime seconds, then returns to idle for four seconds before the next shot phase;
 * each timer is reset to 4 when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuPlayer : MonoBehaviour
{
	public  Animation AnimationComponentShadow;
	public float shoottime = 4;
	public float idletime = 4;
	int index;
	void Start ()
	{
		AnimationComponentShadow.wrapMode = WrapMode.Loop;
		AnimationComponentShadow.CrossFade ("idle2", 0.4f);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		idletime-=Time.deltaTime;
		if (idletime <0 & index==0) {
			index =1;
		}
		if (index ==1 &idletime<0) {
			AnimationComponentShadow.CrossFade("shootfp",0.5f);
			shoottime-=Time.deltaTime;
			if (shoottime<0) {
				index=2;
				shoottime=4;
			}
		}
		if (index ==2) {
			AnimationComponentShadow.CrossFade("idle2",0.5f);
			if (idletime<0) {
				index=1;
				idletime=4;
			}
		}
		
	}
}
