using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadingCar : MonoBehaviour {
	public GameObject LoadinBg;
	// Use this for initialization
	void Start () {
	
		// Waits one second before the async load of "CarPlay", so the spinner is shown first.
		Invoke("gameplay",1);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns -3 degrees about Z per frame, so the spin speed depends on frame rate.
		LoadinBg.transform.Rotate (Vector3.forward *-3);  

	
	}
	public void gameplay()
		
	{
		SceneManager.LoadSceneAsync("CarPlay");
	}

}
