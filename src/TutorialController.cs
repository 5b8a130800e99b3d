/*
 * When the saved "Infocount" exceeds 5, Start hides the tutorial panel, shows the HUD and starts
 * the game.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	public GameObject hud;

	public GameObject tutorial_info;

	void Start () {

		if( PlayerPrefs.GetInt("Infocount", 0 ) > 5 )
		{
			Show_Info();
		}
	        
	}

	void Show_Info ()
	{
		hud.SetActive (true);
		tutorial_info.SetActive (false);
		GameController.Static.onGameStart ();
	}
}
