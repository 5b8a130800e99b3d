/*
 * Gun shop screen: Next and Previous cycle the shared static GunIndex through GunMeshObjs, showing
 * one mesh and refreshing stats, price and the Play or Buy button through showGunINFO. Purchase
 * state comes from the PlayerPrefs flags isPlayer1Purchased to isPlayer4Purchased, and "gunindex"
 * is saved only for free or unlocked guns. Buy compares TotalCoins.Static.totalCoins with the
 * price, then either passes the cost to buyPopUPForGun and opens the popup or shows the
 * not-enough-coins panel.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Gunselection : MonoBehaviour {
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject buyPopUp;
	public GameObject GunSelectionMenu;
	public GameObject UnsufficentCoinsForPlayerselection; 
	public GameObject currentequpmentmenu;
	public GameObject player;
	public GameObject GunSelectionPlayer;
	public GameObject exitpanel;
	public GameObject vehicleMeshObjectParent;
	public GameObject gunMeshObjectParent;
	/// <summary>
	/// Static, so the index is shared by every instance and is not reset by this class; it must
	/// stay within GunMeshObjs and match the cases of showGunINFO and purchasePlayer.
	/// </summary>
	public static int GunIndex;
	public GameObject[] GunMeshObjs;
	public Text GunNameText;
	public Text GunPriceDisplayText;
	public Text headingText;


	public Text Damage;
	public Text Rate;
	public Text Magazine;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the exit panel is reactivated on each
		// such frame.
		if(Input.GetKey("escape"))
		{
			exitpanel.SetActive(true);
		}
		// Rewrites the price label every frame for indexes 1 to 4 so it shows UnLocked once the
		// matching flag becomes 1; index 0 keeps what showGunINFO wrote.
		if (GunIndex == 1) {
			if (PlayerPrefs.GetInt ("isPlayer1Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
			} else {
				GunPriceDisplayText.text = "1000 ";
			}
		}
		if (GunIndex == 2) {
			if (PlayerPrefs.GetInt ("isPlayer2Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
			} else {
				GunPriceDisplayText.text = "2000 ";
			}
		}
		if (GunIndex == 3) {
			if (PlayerPrefs.GetInt ("isPlayer3Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
			} else {
				GunPriceDisplayText.text = "3000 ";
			}
		}
		if (GunIndex == 4) {
			if (PlayerPrefs.GetInt ("isPlayer4Purchased", 0) == 1) {
				GunPriceDisplayText.text = "UnLocked ";
			} else {
				GunPriceDisplayText.text = "4000 ";
			}
		}
	}
	public void OnButtonClick(string ButtonName)
	{
		switch(ButtonName)
		{
		case "Select":
			{
				soundMain.sound.buttonClick ();

				// Shows the loaded interstitial, then requests the next one; GameObject.Find
				// returns null when no active object is named admob, which would make SendMessage
				// throw.
				GameObject.Find("admob").SendMessage("ShowInterstitial");
				GameObject.Find("admob").SendMessage("RequestInterstitial");

				// Called before leaving so "gunindex" is written for the current gun when it is
				// owned.
				showGunINFO();
				GunSelectionMenu.SetActive(false);
				currentequpmentmenu.SetActive(true);
				GunSelectionPlayer.SetActive(false);
			}
			break;
		case "Previous":
			soundMain.sound.buttonClick ();
				showPreviouscar();
				break;
		case "Next":
			soundMain.sound.buttonClick ();
				showNextcar();
				break;
			
		case "Buy":
			soundMain.sound.buttonClick ();
			purchasePlayer();
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			break;
		case "Back":
			soundMain.sound.buttonClick ();
			showGunINFO();
			GunSelectionMenu.SetActive(false);
			currentequpmentmenu.SetActive(true);
			vehicleMeshObjectParent.SetActive (false);
			gunMeshObjectParent.SetActive (false);
			player.SetActive (true);
			GunSelectionPlayer.SetActive (false);
			break;
		}
	}
	void showNextcar()
	{
		// Wraps to the first gun past the end: with five meshes, index 4 becomes 5, which exceeds
		// 4, so it resets to 0.
		GunIndex++;

		if (GunIndex > GunMeshObjs.Length - 1) 
		{
			GunIndex=0;

		}
		// Deactivates every mesh before enabling the current one so only one preview is shown.
		for (int i=0; i <= GunMeshObjs.Length -1; i++) 
		{
			
			GunMeshObjs[i].SetActive(false);
		}
		GunMeshObjs [GunIndex].SetActive (true);
		showGunINFO();
	}
	void showPreviouscar()
	{
		// Wraps backward: from 0 it becomes -1 and is set to the last index, 4 when there are five
		// meshes.
		GunIndex--;

		if (GunIndex < 0) 
		{
			
			GunIndex=GunMeshObjs.Length -1 ;
		}
		for (int i=0; i <= GunMeshObjs.Length -1; i++) 
		{
			
			GunMeshObjs[i].SetActive(false);
		}
		GunMeshObjs [GunIndex].SetActive (true);
		showGunINFO();
	}
	/// <summary>
	/// Only indexes 0 to 4 have a case; any other leaves labels and buttons unchanged. Gun 0 is
	/// free and always playable.
	/// </summary>
	void showGunINFO()
	{
		switch(GunIndex)
		{
		case 0:
			Damage.text = "" + 20;
			Magazine.text = "500";
			Rate.text = ""+ 1;
			GunNameText.text = "M1911";
			GunPriceDisplayText.text = "" + "Free ";
			playButton.SetActive(true);
			buyButton.SetActive(false);
			PlayerPrefs.SetInt ("gunindex", 0);
			break;
		case 1:
			Damage.text = "" + 40;
			Magazine.text = "500";
			Rate.text = ""+ 1;
			GunNameText.text = "M4";
			GunPriceDisplayText.text = "" + "1000 ";
			// Unlocked guns get Play and become the saved "gunindex"; locked ones show Buy and
			// leave the saved index at the last owned gun viewed.
			if (PlayerPrefs.GetInt ("isPlayer1Purchased", 0) == 1) {
				GunPriceDisplayText.text = "" + "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("gunindex", 1);
			} else {
				buyButton.SetActive(true);
				playButton.SetActive(false);
			}
			break;
		case 2:
			Damage.text = "" + 60;
			Magazine.text = "500";
			Rate.text = ""+ 1;
			GunNameText.text = "M5";
			GunPriceDisplayText.text = "" + "2000 ";
			if (PlayerPrefs.GetInt ("isPlayer2Purchased", 0) == 1) {
				GunPriceDisplayText.text = "" + "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("gunindex", 2);
			} else {
				buyButton.SetActive(true);
				playButton.SetActive(false);
			}
			break;
		case 3:
			Damage.text = "" + 80;
			Magazine.text = "500";
			Rate.text = ""+ 1;
			GunNameText.text = "AK47";
			GunPriceDisplayText.text = "" + "3000 ";
			if (PlayerPrefs.GetInt ("isPlayer3Purchased", 0) == 1) {
				GunPriceDisplayText.text = "" + "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("gunindex", 3);
			} else {
				buyButton.SetActive(true);
				playButton.SetActive(false);
			}
			break;
		case 4:
			Damage.text = "" + 100;
			Magazine.text = "50";
			Rate.text = ""+ 1;
			GunNameText.text = "Sniper";
			GunPriceDisplayText.text = "" + "4000 ";
			if (PlayerPrefs.GetInt ("isPlayer4Purchased", 0) == 1) {
				GunPriceDisplayText.text = "" + "UnLocked ";
				playButton.SetActive (true);
				buyButton.SetActive (false);
				PlayerPrefs.SetInt ("gunindex", 4);
			} else {
				buyButton.SetActive(true);
				playButton.SetActive(false);
			}
			break;
		}
	}
	/// <summary>
	/// Only opens a confirmation: coins are compared here but not deducted, and the price is passed
	/// through the static buyPopUPForGun.PlayerCost. Index 0 has no case, so Buy does nothing for
	/// the free gun.
	/// </summary>
	void purchasePlayer()
	{
		switch (GunIndex) {
		case 1:
			// The check uses >=, so exactly 1000 coins is enough; short of that, the
			// insufficient-coins panel replaces the gun menu and its preview player.
			if (TotalCoins.Static.totalCoins >= 1000) {
				buyPopUPForGun.PlayerCost = 1000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);
			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);
				GunSelectionPlayer.SetActive (false);
			}
			break;
		case 2:
			if (TotalCoins.Static.totalCoins >= 2000) {
				buyPopUPForGun.PlayerCost = 2000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);
			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);
				GunSelectionPlayer.SetActive (false);
			}
			break;
		case 3:
			if (TotalCoins.Static.totalCoins >= 3000) {
				buyPopUPForGun.PlayerCost = 3000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);
			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);
				GunSelectionPlayer.SetActive (false);
			}
			break;
		case 4:
			if (TotalCoins.Static.totalCoins >= 4000) {
				buyPopUPForGun.PlayerCost = 4000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);
			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);
				GunSelectionPlayer.SetActive (false);
			}
			break;
		case 5:
			if (TotalCoins.Static.totalCoins >= 6000) {
				buyPopUPForGun.PlayerCost = 6000;
				buyPopUp.SetActive (true);
				GunSelectionMenu.SetActive (false);
			} else {
				UnsufficentCoinsForPlayerselection.SetActive (true);
				GunSelectionMenu.SetActive (false);
				GunSelectionPlayer.SetActive (false);
			}
			break;
		}
	}

	}
