using UnityEngine;

public class SpalshScreen : MonoBehaviour {
	public GameObject logo;
	bool isCallOnce;
	// Use this for initialization
	void Start () {
		// The menu loads after two seconds unless a tap or click loads it sooner.
		Invoke ("loadMenuLevel", 2f);
		Screen.sleepTimeout=SleepTimeout.NeverSleep;

	}

	void loadMenuLevel(){
		// A held tap and the timer both land here; only the first call starts the load.
		if (!isCallOnce) {
			isCallOnce = true;
			Application.LoadLevelAsync("Mainmenu");
		}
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
