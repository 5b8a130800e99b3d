using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The vehicle screen, the vehicles' counterpart of Gunselection: browse, select or buy one of the
/// vehicles. Vehicle 0 is free; the others need the "isVehicleNPurchased" flag that
/// buyPopUPForVehicles sets.
/// </summary>
public class Playerselection : MonoBehaviour
{
    public GameObject buyButton;
    public GameObject playButton;
    public GameObject buyPopUp;
    public GameObject PlayerSelectionMenu;
    public GameObject UnsufficentCoinsForPlayerselection;
    public GameObject currentequpmentmenu;
    public GameObject vehicleMeshObjectParent;
    /// <summary>
    /// Static, so buyPopUPForVehicles can read the browsed vehicle.
    /// </summary>
    public static int vehicleIndex;
    public GameObject[] VehicleMeshObjs;
    public int[] VehiclePrices;
    public Text VehiclePriceDisplayText;

    void Update()
    {
        // Runs every frame so the label and buttons follow a purchase made in the pop-up.
        showVehicleINFO();
    }

    public void OnButtonClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Select":
                soundMain.sound.buttonClick();
                // A locked vehicle leaves the last usable index saved.
                if (isUnlocked())
                {
                    PlayerPrefs.SetInt("VehicleIndex", vehicleIndex);
                }
                showEquipmentMenu();
                break;
            case "Previous":
                soundMain.sound.buttonClick();
                showVehicle(vehicleIndex - 1);
                break;
            case "Next":
                soundMain.sound.buttonClick();
                showVehicle(vehicleIndex + 1);
                break;
            case "Buy":
                soundMain.sound.buttonClick();
                purchaseVehicle();
                break;
            case "Back":
                soundMain.sound.buttonClick();
                showEquipmentMenu();
                break;
        }
    }

    void showEquipmentMenu()
    {
        PlayerSelectionMenu.SetActive(false);
        currentequpmentmenu.SetActive(true);
        vehicleMeshObjectParent.SetActive(false);
    }

    /// <summary>
    /// Wraps at both ends and shows only the current vehicle's mesh.
    /// </summary>
    void showVehicle(int index)
    {
        vehicleIndex = (index + VehicleMeshObjs.Length) % VehicleMeshObjs.Length;
        for (int i = 0; i < VehicleMeshObjs.Length; i++)
        {
            VehicleMeshObjs[i].SetActive(i == vehicleIndex);
        }
    }

    bool isUnlocked()
    {
        return vehicleIndex == 0 || PlayerPrefs.GetInt("isVehicle" + vehicleIndex + "Purchased", 0) == 1;
    }

    void showVehicleINFO()
    {
        if (vehicleIndex == 0)
        {
            VehiclePriceDisplayText.text = "Free ";
        }
        else if (isUnlocked())
        {
            VehiclePriceDisplayText.text = "UnLocked ";
        }
        else
        {
            VehiclePriceDisplayText.text = VehiclePrices[vehicleIndex] + " ";
        }
        playButton.SetActive(isUnlocked());
        buyButton.SetActive(!isUnlocked());
    }

    /// <summary>
    /// Only checks the balance; buyPopUPForVehicles takes the coins when the purchase is confirmed.
    /// </summary>
    void purchaseVehicle()
    {
        PlayerSelectionMenu.SetActive(false);
        vehicleMeshObjectParent.SetActive(false);
        if (TotalCoins.Static.totalCoins >= VehiclePrices[vehicleIndex])
        {
            buyPopUPForVehicles.PlayerCost = VehiclePrices[vehicleIndex];
            buyPopUp.SetActive(true);
        }
        else
        {
            UnsufficentCoinsForPlayerselection.SetActive(true);
        }
    }
}
