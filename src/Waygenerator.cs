/*
 * When a collider whose tag contains "Player" enters, moves Way by twice Distance along its own z
 * axis.
 */
using UnityEngine;

public class Waygenerator : MonoBehaviour {

	public float Distance;
	public GameObject Way;

	bool isMove;
	void OnTriggerEnter(Collider Hit)
	{
		if (Hit.tag.Contains ("Player")) {
			Way.transform.Translate(0 ,0, Distance*2);
		}
	}

}
