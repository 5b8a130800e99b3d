using UnityEngine;

public class LoadingRotation : MonoBehaviour {
	public GameObject LoadinBg;
	// Use this for initialization
	void Start () {
		Invoke ("gameplay", 0.5f);

	}
	
	// Update is called once per frame
	void Update () {
		// Spins 3 degrees clockwise per frame, so speed follows frame rate.
		LoadinBg.transform.Rotate (Vector3.forward * -3);
	}
	public void gameplay(){
	Application.LoadLevelAsync ("GamePlay");
	}
}
