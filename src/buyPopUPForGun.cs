/*
 * Answers the gun purchase popup. "YES" records the purchase, takes PlayerCost from TotalCoins and
 * swaps the Buy button for Select. Both answers restore the gun selection screen and model and
 * close the popup.
 */
using UnityEngine;
public class buyPopUPForGun : MonoBehaviour {

	public GameObject 
	gunSelectionMenuParent,buyPopUpMenuParent,
	SelectBtn,BuyBtn,gunMeshObjectParent;
	/// <summary>
	/// Because this field is static, one price is shared by every instance and stays until it is
	/// reassigned. It starts at 0.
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
			// With GunIndex 3 the key is isPlayer3Purchased; vehicles keep their own flag.
			PlayerPrefs.SetInt("isPlayer"+Gunselection.GunIndex+"Purchased",1);
			TotalCoins.Static.SubtractCoins(PlayerCost);
			SelectBtn.SetActive(true);
			BuyBtn.SetActive(false);
			gunSelectionMenuParent.SetActive(true);
			buyPopUpMenuParent.SetActive(false);
			gunMeshObjectParent.SetActive(true);
			soundMain.sound.buttonClick();
			break;
			
		case "NO":
			soundMain.sound.buttonClick();
			gunSelectionMenuParent.SetActive(true);
			gunMeshObjectParent.SetActive(true);
			buyPopUpMenuParent.SetActive(false);
			break;
		}
	}


}
