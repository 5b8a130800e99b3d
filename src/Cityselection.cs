/*
 * Handles the city level-select panel. A level button passes its 1-based number to levels, which
 * saves the matching 0-based index under the level key, plays the click sound, hides the coins
 * object and shows the loading object. btn handles the back button by swapping the level panel for
 * the mode panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cityselection : MonoBehaviour {

    public GameObject loading;
    public GameObject coins;
   public GameObject Mode;
    public GameObject levelspanel;
    public GameObject exitpanel;
    
    // Use this for initialization
    void Start () {
        

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void levels(int a)
    {

        // Button n saves n-1, so button 1 saves level 0 and button 10 saves 9. Any other number
        // leaves the saved level as it was.
        switch (a)
        {
            
            case 1:
                PlayerPrefs.SetInt("level", 0);
                break;
            case 2:
                PlayerPrefs.SetInt("level",  1);
                break;
            case 3:
                PlayerPrefs.SetInt("level",  2);
                break;
            case 4:
                PlayerPrefs.SetInt("level",  3);
                break;
            case 5:
                PlayerPrefs.SetInt("level",  4);
                break;
            case 6:
                PlayerPrefs.SetInt("level",  5);
                break;
            case 7:
                PlayerPrefs.SetInt("level",  6);
                break;
            case 8:
                PlayerPrefs.SetInt("level",  7);
                break;
            case 9:
                PlayerPrefs.SetInt("level",  8);
                break;
            case 10:
                PlayerPrefs.SetInt("level",  9);
                break;




        }
        // These three steps run for every argument, matched or not, so an unmatched number still
        // shows loading with the old level.
        soundMain.sound.buttonClick();
        coins.SetActive(false);
        loading.SetActive(true);
    }



  public  void btn(string btnName)
    {

        // Only "back" is handled; any other name does nothing and plays no sound.
        switch (btnName)
        {
            case "back":
                soundMain.sound.buttonClick();
                levelspanel.SetActive(false);
                Mode.SetActive(true);
            break;
        }
    }
}
