using UnityEngine;

public class SpalshScreen : MonoBehaviour {
	public GameObject logo;
	// Use this for initialization
	void Start () {
		// The menu loads after two seconds unless a tap or click loads it sooner.
		Invoke ("loadMenuLevel", 2f);
		Screen.sleepTimeout=SleepTimeout.NeverSleep;

	}

	void loadMenuLevel(){
		Application.LoadLevelAsync("Mainmenu");
	}

	void Update(){
		if (Input.GetKey (KeyCode.Mouse0)) {
			loadMenuLevel();		
		}
		
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
		}

	}
	
}
