using UnityEngine;

public class CreditsMenu : MonoBehaviour {

	public GameObject CreditsMenuParent;
	public GameObject MainMenuParent;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnButtonClick(string ButtonName)
	{
		// Only "Back" is handled; any other button name does nothing.
		switch(ButtonName)
		{
			case "Back":
		
							
							CreditsMenuParent.SetActive(false);
							MainMenuParent.SetActive(true);
							SoundController.Static.PlayClickSound();
						
						break;
		}
	}
}
