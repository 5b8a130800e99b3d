/*
 * Answers the vehicle purchase popup. "YES" records the current vehicle as bought, deducts
 * PlayerCost and swaps the Buy button for Select. Both answers close the popup and bring back the
 * selection screen and vehicle model, each with a click sound.
 */
using UnityEngine;
public class buyPopUPForVehicles : MonoBehaviour{

	public GameObject
	PlayerSelectionMenuParent,buyPopUpMenuParent,
	SelectBtn,BuyBtn,vehicleMeshObjectParent;
	/// <summary>
	/// This price is kept apart from buyPopUPForGun.PlayerCost, so each popup deducts only its own
	/// value. Left at 0, the purchase passes 0 to SubtractCoins.
	/// </summary>
	public static int PlayerCost = 0;


	void OnEnable()
	{
	}

	void Start(){
	}
	void Update(){
	}
	public void OnButtonClick(string ButtonName)
	{
		switch(ButtonName)
		{
		case "YES":
		soundMain.sound.buttonClick();
			// With vehicleIndex 2 the key is isVehicle2Purchased, set before coins are taken.
			PlayerPrefs.SetInt("isVehicle"+Playerselection.vehicleIndex+"Purchased",1);
			TotalCoins.Static.SubtractCoins(PlayerCost);
			SelectBtn.SetActive(true);
			BuyBtn.SetActive(false);
			PlayerSelectionMenuParent.SetActive(true);
			buyPopUpMenuParent.SetActive(false);
			vehicleMeshObjectParent.SetActive(true);
			break;
			
		case "NO":
			soundMain.sound.buttonClick();
			PlayerSelectionMenuParent.SetActive(true);
			vehicleMeshObjectParent.SetActive(true);
			buyPopUpMenuParent.SetActive(false);
			break;
		}
	}
}
