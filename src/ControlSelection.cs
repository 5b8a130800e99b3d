/*
 * Screen controller for choosing the control scheme: a tilt or button choice records it in
 * PlayerPrefs and swaps the selection and coin panels for the loading panel, while Back returns to
 * the vehicle level panel.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class ControlSelection : MonoBehaviour {

	public GameObject LoadingMenuParent;
	public GameObject ControlSelectionParent;
	public GameObject TotalCoinsParent;
	public GameObject EquipmentMenu;
	public GameObject carlevel;
	public GameObject exitpanel;
	void Update()
	{
		if(Input.GetKey("escape"))
		{
			exitpanel.SetActive(true);
		}
	}
	public void OnButtonClick(string ButtonName)
	{
		switch(ButtonName)
		{
		case "TiltLayout":
			soundMain.sound.buttonClick ();
			LoadingMenuParent.SetActive (true);
			ControlSelectionParent.SetActive (false);
			TotalCoinsParent.SetActive (false);
			// The "control" key keeps the chosen scheme for later reads: 1 means tilt here, and
			// the button layout below writes 2.
			PlayerPrefs.SetInt ("control", 1);
			break;
		case "ButtonLayout":
			soundMain.sound.buttonClick ();
			LoadingMenuParent.SetActive (true);
			ControlSelectionParent.SetActive (false);
			TotalCoinsParent.SetActive (false);
			PlayerPrefs.SetInt ("control", 2);
			break;

		case "Back":
			soundMain.sound.buttonClick ();
			ControlSelectionParent.SetActive (false);
			carlevel.SetActive (true);
			break;
		}
	}
}
