/*
 * Handles in-game and game-over buttons. onclick takes a button name and either reloads GamePlay,
 * returns to 3dMenu, or opens or closes the pause and settings panels. Opening a panel sets
 * Time.timeScale to 0, hides the player panel and switches from background to pause audio; the
 * matching resume name reverses each step. Start, like pause, initializes ads and sends
 * ShowInterstitial then RequestInterstitial to the object named admob.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;



public class gameover : MonoBehaviour {

	public GameObject pausepanel;
	public GameObject playerpanel;
    public GameObject settigspanel;

	

	// Use this for initialization
	void Start () {
	
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		// The scene needs an active object named admob whose components answer both messages.
		GameObject.Find("admob").SendMessage("ShowInterstitial");
		GameObject.Find("admob").SendMessage("RequestInterstitial");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady())
            yield return null;

        // The loop checks once per frame until an ad is ready, so the show never fires early.
        Advertisement.Show();
    }
	public		void onclick (string a)
	{
		
			// Names must match exactly, including "setings" and "resumeSettings".
			switch (a)
			{
				case "playagain":
					soundMain.sound.buttonClick();
				// Loading a scene doesn't reset timeScale, so a load from a paused state relies on
				// the new scene restoring it, as GameManager's Start does.
				Application.LoadLevel("GamePlay");
					break;
					
				case "Menu":
					soundMain.sound.buttonClick();
				Application.LoadLevel("3dMenu");
					break;

				case "pause":
					soundMain.sound.buttonClick();
					GameObject.Find("admob").SendMessage("ShowInterstitial");
				GameObject.Find("admob").SendMessage("RequestInterstitial");
				// A timeScale of 0 halts scaled time, physics and Invoke timers while the panel is
				// open.
				Time.timeScale=0;
					pausepanel.SetActive(true);
					playerpanel.SetActive(false);
					soundMain.sound.stopbgsound();
					soundMain.sound.pausesound();

					break;
					
				case "resume":
					soundMain.sound.buttonClick();
					Time.timeScale=1;
					pausepanel.SetActive(false);
					playerpanel.SetActive(true);
					soundMain.sound.BgSound();
					soundMain.sound.stopPausesound();
					break;
                // This closes the settings panel, where "resume" closes the pause panel; otherwise
                // the two restore the same state.
                case "resumeSettings":
                    soundMain.sound.buttonClick();
                    Time.timeScale = 1;
                    settigspanel.SetActive(false);
                    playerpanel.SetActive(true);
                    soundMain.sound.BgSound();
                    soundMain.sound.stopPausesound();
                    break;
                case "setings":
                    soundMain.sound.buttonClick();
                    Time.timeScale = 0;
                    settigspanel.SetActive(true);
                    playerpanel.SetActive(false);
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    break;



            }



    }
	}
