/*
 * Main menu controller: Start requests an interstitial ad and resets the time scale, and button
 * names from the UI switch panels, open an external page or show the exit panel.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour {
	public GameObject MainMenuParent;
	public GameObject CreditsMenuParent;
	public GameObject ExitButton;

	public GameObject currentequpmentmenu;
	public GameObject modeselection;
	public GameObject player ;
	public GameObject exitpanel;

	// Use this for initialization
	void Start () {

		GameObject.Find ("admob").SendMessage ("RequestInterstitial");
		// Restores normal speed in case an earlier scene left the game paused with a time scale of
		// 0.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnButtunClick(string ButtonName)
	{
		switch(ButtonName)
		{

		case "Play":
			soundMain.sound.buttonClick ();
			player.SetActive (false);
			MainMenuParent.SetActive (false);
			currentequpmentmenu.SetActive (true);
			// Play shows the interstitial requested earlier, then asks for a fresh one for the
			// next display.
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			break;
		case "More":
			soundMain.sound.buttonClick ();
			Application.OpenURL("https://apps.example/developer/sample-studio");
			break;
		case "Review":
			soundMain.sound.buttonClick ();
			Application.OpenURL("https://apps.example/developer/sample-studio");
			break;
		case "Credits":
			soundMain.sound.buttonClick ();
			MainMenuParent.SetActive (false);
			CreditsMenuParent.SetActive (true);
			break;
		case "Exit":
			soundMain.sound.buttonClick ();
			Input.GetKey("escape");
			exitpanel.SetActive (true);

			break;
			
		}
	}
}
