/*
 * Handles the quit dialog: "yes" plays a click and quits the app, while "no" hides the panel,
 * resumes background sound and sets the time scale back to 1.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
	public GameObject exitpanel;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnEnable ()
	{
	}

	public void OnButtonClick(string btn)
	{
		switch (btn) {
		case "yes":
			soundMain.sound.buttonClick();
			Application.Quit();
			break;
		case "no":
			soundMain.sound.buttonClick();
			exitpanel.SetActive(false);
			soundMain.sound.BgSound();
			
			soundMain.sound.stopPausesound();
			Time.timeScale = 1;
			break;
			
		}
	}
}
