/*
 * An "ok" click plays the click sound, closes the not-enough-coins notice and reopens player
 * selection with its showcase. Any other button name does nothing.
 */
using UnityEngine;

public class UnsufficentCoinsForPlayerselection : MonoBehaviour {

	public GameObject UnsufficentCoinsForPlayerselectionMenu;
	public GameObject playerSelection,showcase;
	// Use this for initialization

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnButtonClick(string ButtonName)
	{
		switch(ButtonName)
		{
		case "ok":
			soundMain.sound.buttonClick(); 
			UnsufficentCoinsForPlayerselectionMenu.SetActive(false);
			playerSelection.SetActive(true);
			showcase.SetActive(true);
			
			break;
		}
	}
}
