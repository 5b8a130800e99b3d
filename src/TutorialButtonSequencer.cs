using UnityEngine;

public class TutorialButtonSequencer : MonoBehaviour {
	public GameObject PresentButton;
	public GameObject NextShownButton;

	// Use this for initialization
	void Start () 
	{
		Invoke ("Buttonenabled", 2.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Buttonenabled()
	{
		// Cancels the pending timer so an early call does not run it again.
		CancelInvoke ("Buttonenabled");
		NextShownButton.SetActive (true);
		PresentButton.SetActive (false);
	}
}
