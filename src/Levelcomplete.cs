using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level complete screen buttons; unlike gameover, these play no click sound.
/// </summary>
public class Levelcomplete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// The string must match a case exactly; any other string does nothing.
	/// </summary>
	public void onclick (string a){
		
		
		switch (a) {
		case "playagain":
			Application.LoadLevel("GamePlay");
			break;
			
		case "Menu":
			Application.LoadLevel("3dMenu");
			break;
			
			
		}

	}
}
