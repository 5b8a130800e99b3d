using UnityEngine;

/// <summary>
/// Turns on the level object for the saved "level" index.
/// </summary>
public class GameManager : MonoBehaviour
{



    private int i;
    public GameObject[] levels;
    public GameObject bonus;
    private int count;
    public GameObject exitpanel;

    public GameManager()
    {

    }
    // Use this for initialization
    void Start()
    {


        // Time.timeScale survives scene loads, and a death or pause leaves it at 0.
        Time.timeScale = 1f;
        soundMain.sound.BgSound();
        i = PlayerPrefs.GetInt("level");
        // The saved level must be below levels.Length, or this throws.
        levels[i].SetActive(true);
    }

    void Update()
    {
        // GetKey stays true while the key is held, so the exit panel is set active every frame.
        if (Input.GetKey("escape"))
        {
            exitpanel.SetActive(true);
        }
    } 
    void gamestop(){
	
	}
}
