using UnityEngine;

public class UnsufficentCoinsMenugun : MonoBehaviour {
	public GameObject gunselection,UnsufficentMenu;
	public GameObject playerguns;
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
		// Only "ok" acts: it hides the pop-up and shows gun selection again.
		case "ok":
			soundMain.sound.buttonClick(); 
			gunselection.SetActive(true);
			playerguns.SetActive(true);
			UnsufficentMenu.SetActive(false);
			break;
		}

	}
}
