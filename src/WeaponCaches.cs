/*
 * Runs a weapon shop. Start labels each slot Free, Purchased or with its price, using PlayerPrefs
 * flags named like isWeapon3Purchased. A button calls PurchaseWeapons with its slot number as
 * text; a successful buy deducts TotalCoins, sets the flag, saves the slot as Gun and disables the
 * clicked button. Messages go to buyAlert, and HideAlert clears them a second later through
 * Invoke. WeaponText and WeaponPrice share one slot index, so both need an entry for every slot in
 * use.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WeaponCaches : MonoBehaviour
{
    public Text buyAlert;
    public static bool IsHealth;
    public static bool IsWeapon;
    /// <summary>
    /// Holds the slot most recently parsed by PurchaseWeapons.
    /// </summary>
    public int WeaponIndex;
    /// <summary>
    /// Holds one label per slot; Start always sets element 0 to Free.
    /// </summary>
    public Text[] WeaponText;
    /// <summary>
    /// Holds the coin cost per slot. Start reads it for unbought labels and PurchaseWeapons reads
    /// it for the balance check; element 0 is never read.
    /// </summary>
    public int[] WeaponPrice;

    void Start()
    {
        // The loop runs over WeaponText, so WeaponPrice must be at least as long for any slot not
        // yet bought.
        for(var i=0;i<WeaponText.Length;i++)
        {
            if(i==0)
            WeaponText[i].text = "Free";
            else if(PlayerPrefs.GetInt("isWeapon"+i+"Purchased")==1)
            {
                 
                // A stored 1 marks an owned slot, which keeps this label on every later visit to
                // the shop.
                WeaponText[i].text = "Purchased";
            }
          else
                WeaponText[i].text = WeaponPrice[i].ToString();
        }

    }

    void Update()
    {

    }

    public void PurchaseWeapons(string btnWeaponIndex)
    {

        // This is the UI object selected when the handler runs, normally the clicked button. It is
        // kept only to be disabled after a successful buy, and is null when nothing is selected.
        GameObject go = EventSystem.current.currentSelectedGameObject;

        // int.Parse throws on text that isn't a number, so each button must pass digits such as
        // "3".
        WeaponIndex = int.Parse(btnWeaponIndex);
        Debug.Log("Weapon Index:" + WeaponIndex);

        // Slots 1 to 6 run the same buy logic. Slot 0 and any other number do nothing.
        switch (WeaponIndex)
        {
            case 0:
                break;
            case 1:
                // An owned slot falls through silently, with no message, and is never charged
                // twice.
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)

                {
                    // With 500 coins and a price of 300, the buy goes through and 200 coins
                    // remain. With 250 coins, only Not Enough Cash shows and nothing is saved.
                    if (PlayerPrefs.GetInt("TotalCoins") >= WeaponPrice[WeaponIndex])
                    {
                        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - WeaponPrice[WeaponIndex]);
                        buyAlert.text = "Buy Successfully!";
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        // Gun holds only the most recent purchase, so each buy replaces the
                        // earlier choice.
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        WeaponText[WeaponIndex].text = "Purchased";
                        // HideAlert runs after one second of scaled time, so the message stays up
                        // while Time.timeScale is 0.
                        Invoke("HideAlert", 1f);
                       // This disables the button for the rest of the session; in later sessions
                       // the purchased flag still blocks a second charge.
                       FindButtonClickedName(go);
                    }

                    else
                    {
                        buyAlert.text = "Not Enough Cash!";
                        Invoke("HideAlert", 1f);
                    }
                }
                break;


            case 2:
                // This is the same path as slot 1. Saving Gun before the flag, and disabling the
                // button before starting the timer, doesn't change the result.
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= WeaponPrice[WeaponIndex])
                    {
                        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - WeaponPrice[WeaponIndex]);
                        buyAlert.text = "Buy Successfully!";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";
                        Invoke("HideAlert", 1f);
                       FindButtonClickedName(go);
                    }

                    else
                    {
                        buyAlert.text = "Not Enough Cash!";
                        Invoke("HideAlert", 1f);
                    }
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= WeaponPrice[WeaponIndex])
                    {
                        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - WeaponPrice[WeaponIndex]);
                        buyAlert.text = "Buy Successfully!";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";
                        FindButtonClickedName(go);
                        Invoke("HideAlert", 1f);
                    }

                    else
                    {
                       buyAlert.text = "Not Enough Cash!";
                        Invoke("HideAlert", 1f);
                    }
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= WeaponPrice[WeaponIndex])
                    {
                        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - WeaponPrice[WeaponIndex]);
                        buyAlert.text = "Buy Successfully!";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";
                        FindButtonClickedName(go);
                        Invoke("HideAlert", 1f);
                    }

                    else
                    {
                        buyAlert.text = "Not Enough Cash!";
                        Invoke("HideAlert", 1f);
                    }
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= WeaponPrice[WeaponIndex])
                    {
                        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - WeaponPrice[WeaponIndex]);
                        buyAlert.text = "Buy Successfully!";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";
                        FindButtonClickedName(go);
                        Invoke("HideAlert", 1f);

                    }
                    else
                    {
                        buyAlert.text = "Not Enough Cash!";
                        Invoke("HideAlert", 1f);
                    }
                }
                break;
                
            case 6:
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= WeaponPrice[WeaponIndex])
                    {
                        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - WeaponPrice[WeaponIndex]);
                        buyAlert.text = "Buy Successfully!";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";
                        FindButtonClickedName(go);
                        Invoke("HideAlert", 1f);
                    }
                    else
                    {
                        buyAlert.text = "Not Enough Cash!";
                        Invoke("HideAlert", 1f);
                    }
                }
                break;

        }

    }
    /// <summary>
    /// This is the target of the delayed Invoke calls. Each click queues its own clear, so a quick
    /// second click can have its message wiped by the first timer.
    /// </summary>
    void HideAlert()
    {
        buyAlert.text = string.Empty;
    }
   /// <summary>
   /// Finds the object by the selected object's name, disables its Button component and logs the
   /// name; with no selection it only logs.
   /// </summary>
   void FindButtonClickedName(GameObject go)
     {
        if (go != null)
        {
             GameObject.Find(go.name).GetComponent<Button>().enabled = false;

             Debug.Log("Clicked on : " + go.name);
        }

        else
            Debug.Log("currentSelectedGameObject is null");

     }
}
