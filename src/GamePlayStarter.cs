/*
 * Shows the HUD, starts GameController's spawning and hides the tutorial panel 2.5 seconds after
 * the scene starts. It also adds 1 to the saved "Infocount" each time the scene starts.
 */
using UnityEngine;

public class GamePlayStarter : MonoBehaviour
{
    public GameObject hud;
    public GameObject tutorial_info;
    void Start()
    {
        Invoke("Show_Info", 2.5f);

        PlayerPrefs.SetInt("Infocount", PlayerPrefs.GetInt("Infocount", 0) + 1);
    }

    public void Show_Info()
    {
        hud.SetActive(true);
        GameController.Static.onGameStart();
        tutorial_info.SetActive(false);
    }
}
