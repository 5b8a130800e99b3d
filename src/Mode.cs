/*
 * Drives the mode menu. "Halicopter", "City" and "Drive" each play a click and ask the object
 * named "admob" to show an interstitial and then request the next one; they then hide this menu
 * and open that mode's level selection. "Back" returns to the equipment menu and the coin display.
 */
using UnityEngine;
using UnityEngine.UI;


public class Mode : MonoBehaviour
{
	public GameObject mode;
	public GameObject currentequpmentmenu;
	public GameObject ControlSelectionMenu;
	public GameObject citylevelselection;
	public GameObject halilevelselection;
	public GameObject highwaylevelselection;
	public GameObject coins;
	public GameObject exitpanel;
	
	void Start ()
	{
		
		// Requesting in Start lets an interstitial load before the first mode button is pressed.
		GameObject.Find("admob").SendMessage("RequestInterstitial");
	}
	
	
	void Update (){
	}
	
	public void  OnButtunClick (string ButtonName)
	{
		switch (ButtonName) {
		case "Halicopter":
			soundMain.sound.buttonClick();
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			mode.SetActive(false);
			halilevelselection.SetActive(true);
			break;
			
		case "City":
			soundMain.sound.buttonClick();
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			mode.SetActive(false);
			citylevelselection.SetActive(true);
			break;
		case "Drive":
			soundMain.sound.buttonClick();
			GameObject.Find("admob").SendMessage("ShowInterstitial");
			GameObject.Find("admob").SendMessage("RequestInterstitial");
			mode.SetActive(false);
			highwaylevelselection.SetActive(true);
			break;
			
			
		case "Back":
			soundMain.sound.buttonClick ();
			mode.SetActive (false);
			currentequpmentmenu.SetActive (true);
			coins.SetActive (true);
			break;
		}
	}
	
}
