using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreMenu : MonoBehaviour
{
    public GameObject[] Nitrous1;
    public int Nitrous1Cost = 100;

    public GameObject[] Nitrous2;
    public int Nitrous2Cost = 100;

    public GameObject[] Nitrous3;
    public int Nitrous3Cost = 100;

    public GameObject unSufficentCoinsParent;
    public GameObject mainMenuParent;
    public GameObject StoreMenuParent;
    public GameObject carshow;
    public Text Nitrous1cost_text;
    public Text Nitrous2cost_text;
    public Text Nitrous3cost_text;

    // Use this for initialization
    void Start()
    {
        // The saved level is the count of lit indicator elements, indices 0 to level minus one, so
        // they are restored in order on load.
        for (int i = 0; i < PlayerPrefs.GetInt("Nitrous1", 0); i++)
        {
            Nitrous1[i].SetActive(true);
        }

        for (int i = 0; i < PlayerPrefs.GetInt("Nitrous2", 0); i++)
        {
            Nitrous2[i].SetActive(true);
        }

        for (int i = 0; i < PlayerPrefs.GetInt("Nitrous3", 0); i++)
        {
            Nitrous3[i].SetActive(true);
        }
    }

    private void Update()
    {
        
        // Prices are redrawn every frame from saved progress. The default 100 matches the starting
        // price used when buying.
        Nitrous1cost_text.text = string.Empty + PlayerPrefs.GetInt("Nitrous1Cost", 100);
        Nitrous2cost_text.text = " " + PlayerPrefs.GetInt("Nitrous2Cost", 100);
        Nitrous3cost_text.text = string.Empty + PlayerPrefs.GetInt("Nitrous3Cost", 100);

#if UNITY_EDITOR
        // A reset for testing in the editor only; players keep their progress.
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
    }

    /// <summary>
    /// The button name selects the vehicle; unknown names do nothing.
    /// </summary>
    public void OnButtonClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Nitrous1":

                soundMain.sound.buttonClick();
                print("Clicked on buy item1");
                IncraseNitrousforVehicle1();
                break;

            case "Nitrous2":

                soundMain.sound.buttonClick();
                print("Clicked on buy item2");
                IncraseNitrousforVehicle2();

                break;

            case "Nitrous3":

                soundMain.sound.buttonClick();
                IncraseNitrousforVehicle3();

                break;
        }
    }


    /// <summary>
    /// Increases the nitrous level for vehicle1.
    /// </summary>
    void IncraseNitrousforVehicle1()
    {
        // A purchase needs enough coins and a saved level of 3 or less, so levels 0 to 3 can be
        // bought, four purchases in all per vehicle.
        if (TotalCoins.Static.totalCoins >= PlayerPrefs.GetInt("Nitrous1Cost", 100) && PlayerPrefs.GetInt("Nitrous1", 0) <= 3)
        {
            // Coins are charged at the current price before it rises. The price climbs by 100 per
            // purchase: 100, 200, 300, 400, leaving 500 once level 4 is reached.
            TotalCoins.Static.SubtractCoins(PlayerPrefs.GetInt("Nitrous1Cost", 100));
            PlayerPrefs.SetInt("Nitrous1Cost", PlayerPrefs.GetInt("Nitrous1Cost", 100) + 100);

            // The saved level is read before it is incremented, so the element switched on sits at
            // the old level's index; level 2 turns on element 2.
            for (int i = 0; i < Nitrous1.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Nitrous1", 0))
                {
                    Nitrous1[i].SetActive(true);
                }
            }

            PlayerPrefs.SetInt("Nitrous1", PlayerPrefs.GetInt("Nitrous1") + 1);
        }

        else
        {
            // At the top level a failed purchase returns quietly. The warning panel is shown only
            // when coins are short.
            if (PlayerPrefs.GetInt("Nitrous1", 0) > 3) { return; }
            unSufficentCoinsParent.SetActive(true);
            StoreMenuParent.SetActive(false);
        }
    }


    /// <summary>
    /// Increases the nitrous level for vehicle2.
    /// </summary>
    void IncraseNitrousforVehicle2()
    {
        if (TotalCoins.Static.totalCoins >= PlayerPrefs.GetInt("Nitrous2Cost", 100) && PlayerPrefs.GetInt("Nitrous2", 0) <= 3)
        {
            TotalCoins.Static.SubtractCoins(PlayerPrefs.GetInt("Nitrous2Cost", 100));
            PlayerPrefs.SetInt("Nitrous2Cost", PlayerPrefs.GetInt("Nitrous2Cost", 100) + 100);

            for (int i = 0; i < Nitrous2.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Nitrous2", 0))
                {
                    Nitrous2[i].SetActive(true);
                }
            }

            PlayerPrefs.SetInt("Nitrous2", PlayerPrefs.GetInt("Nitrous2") + 1);
        }

        else
        {
            if (PlayerPrefs.GetInt("Nitrous2", 0) > 3) { return; }
            StoreMenuParent.SetActive(false);
            unSufficentCoinsParent.SetActive(true);
        }
    }


    /// <summary>
    /// Increases the nitrous level for vehicle3.
    /// </summary>
    void IncraseNitrousforVehicle3()
    {
        if (TotalCoins.Static.totalCoins >= PlayerPrefs.GetInt("Nitrous3Cost", 100) && PlayerPrefs.GetInt("Nitrous3", 0) <= 3)
        {
            TotalCoins.Static.SubtractCoins(PlayerPrefs.GetInt("Nitrous3Cost", 100));
            PlayerPrefs.SetInt("Nitrous3Cost", PlayerPrefs.GetInt("Nitrous3Cost", 100) + 100);

            for (int i = 0; i < Nitrous3.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Nitrous3", 0))
                {
                    Nitrous3[i].SetActive(true);
                }
            }

            PlayerPrefs.SetInt("Nitrous3", PlayerPrefs.GetInt("Nitrous3") + 1);
        }

        else
        {
            if (PlayerPrefs.GetInt("Nitrous3", 0) > 3) { return; }
            StoreMenuParent.SetActive(false);
            unSufficentCoinsParent.SetActive(true);
        }
    }

    /// <summary>
    /// Only code 1 is handled: it closes the warning panel and returns to the store.
    /// </summary>
    public void ok(int a)
    {
        switch (a)
        {
            case 1:
                unSufficentCoinsParent.SetActive(false);
                StoreMenuParent.SetActive(true);
                soundMain.sound.buttonClick();
                break;
        }
    }
}
