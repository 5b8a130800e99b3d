/*
 * Hub panel that routes to the mode, control, vehicle and gun screens or back to the main menu,
 * driven by a button name string from UI events. Each case plays the click sound, hides this hub
 * and enables the target panel; the vehicle and gun cases also toggle the two mesh parents so only
 * the matching 3D preview is visible.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CurrentEquipment : MonoBehaviour {
	public GameObject MainMenuParent;
	public GameObject PlayerSelectionmenuParent;

	public GameObject currentequpmentmenu;
	public GameObject Gunselectionparent;
	public GameObject ControlSelectionMenu;
	public GameObject mode;
	public GameObject coins;
	public GameObject player ;
	public GameObject gunplayer;
	public GameObject exitpanel;
	public GameObject vehicleMeshObjectParent;
	public GameObject gunMeshObjectParent;
	public GameObject[] gunimages;
	public GameObject[] vehicle;
	void OnEnable()
	{
	}
	void Update()

	{
	}
	/// <summary>
	/// Names not matched by a case are ignored; "mode" also hides the coin display, and "Back"
	/// hides both preview parents before showing the player model again.
	/// </summary>
	public void OnButtunClick(string ButtonName)
	{
		switch(ButtonName)
		{

		case "mode":
			soundMain.sound.buttonClick ();
			currentequpmentmenu.SetActive (false);
			mode.SetActive (true);
			coins.SetActive (false);
			break;
		case "ControlSelectionMenu":
			soundMain.sound.buttonClick ();
			ControlSelectionMenu.SetActive (true);
			currentequpmentmenu.SetActive (false);
			break;

		case "vehicle":
			soundMain.sound.buttonClick ();
			currentequpmentmenu.SetActive (false);
			PlayerSelectionmenuParent.SetActive(true);
			vehicleMeshObjectParent.SetActive (true);
			gunMeshObjectParent.SetActive (false);
			break;

		case "Gun":
			soundMain.sound.buttonClick ();
			currentequpmentmenu.SetActive (false);
			Gunselectionparent.SetActive(true);
			gunMeshObjectParent.SetActive (true);
			gunplayer.SetActive (true);
			vehicleMeshObjectParent.SetActive (false);
			break;
		case "Back":
			soundMain.sound.buttonClick ();
			currentequpmentmenu.SetActive (false);
			MainMenuParent.SetActive (true);
			player.SetActive (true);
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			break;

		}
	}
}
