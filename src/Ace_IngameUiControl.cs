/*
 * Runs the in-game HUD and menus for a driving run. Start reads the chosen vehicle and its stored
 * nitrous upgrade to set the number of boost charges. Each frame until GameController reports game
 * over, it refreshes the distance, kill, cash and nitrous text, and OnButtonClick routes UI button
 * names to their actions. Distance counts up from seconds of started play; when it reaches the
 * saved level's target, the completion window opens, an ad is shown and time freezes one second
 * later. GameEnd acts only on its first call: it stops any boost, saves the best distance and
 * opens the end menu half a second later. Time.timeScale is global state, set by pause, escape,
 * completion and Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Ace_IngameUiControl : MonoBehaviour
{
    public GameObject ResumeMenuParent, GameEndMenuParent, HudMenu, completewindow, exitpanel ;
    /// <summary>
    /// Kills and cash are only displayed by this class and never changed here. inGameDistance is
    /// the rounded count of seconds of started play, shown with an "m" suffix.
    /// </summary>
    public int inGameKillsCount, inGameCashCount, ingamebestDistance,inGameDistance;
    public Text cashCountText, ZombiekillsText, distanceCountText, bestDistancecount;
    /// <summary>
    /// Assigned in Start, not Awake, so it keeps its previous value (or null) until this object's
    /// Start has run.
    /// </summary>
    public static Ace_IngameUiControl Static;
    /// <summary>
    /// True from the start of a boost until DisableN2oSpeed runs. While it is set, the N20 button
    /// does nothing.
    /// </summary>
    public bool isN2o;
    public Text nitrousCount_ForButtonMode, nitrousCount_ForAccelarationMode;
    /// <summary>
    /// The initial 2 survives only when VehicleIndex is not 0, 1 or 2; otherwise Start overwrites
    /// it.
    /// </summary>
    public int  inGameNitrousCount = 2;
    //number of time we can use n2o through out the game
    public Image playerhealthimage;

    /// <summary>
    /// Hides the HUD whenever this object is enabled, and re-arms the Home guard so a later Home
    /// press can load the menu again.
    /// </summary>
    private void OnEnable()
    {
	
        HudMenu.SetActive(false);
        isCallOnce = false;
	   
    }
    void Start()
    {
		
		
		// Ads are initialized before any IsReady check made by the completion and end-menu code.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		// Asks the scene object named "admob" to preload an interstitial, so the first Pause or
		// end screen has one to show.
		GameObject.Find("admob").SendMessage("RequestInterstitial");
            Static = this;
          // The base charge count is 2, 3 or 4 by vehicle, plus that vehicle's stored upgrade. For
          // example, VehicleIndex 1 with Nitrous2 = 2 gives 3 + 2 = 5 boosts.
          if(PlayerPrefs.GetInt("VehicleIndex",0) == 0)
            {
            inGameNitrousCount = 2+PlayerPrefs.GetInt("Nitrous1");
            }
          else if(PlayerPrefs.GetInt("VehicleIndex",0) == 1)
            {
            inGameNitrousCount = 3+PlayerPrefs.GetInt("Nitrous2");
            }
          else  if(PlayerPrefs.GetInt("VehicleIndex",0) == 2)
            {
            inGameNitrousCount = 4+PlayerPrefs.GetInt("Nitrous3");
            }
        // Shows the stored best; GameEnd and level completion store this run's distance when it is
        // longer.
        BestDistance();
      // Time.timeScale persists across scene loads, so this undoes the 0 left by Pause, Escape or
      // the completion freeze when PlayAgain reloads the scene.
      Time.timeScale = 1f;
    }
	
	void Update()
	{
		// GetKey is true on every frame the key is held, so this block repeats while it is down.
		// It freezes time and opens the exit panel but leaves the HUD as it is.
		if (Input.GetKey(KeyCode.Escape))
        {
            exitpanel.SetActive(true);
            SoundController.Static.bgSound.mute = true;
          
            soundMain.sound.stopbgsound();
            soundMain.sound.pausesound();
            Time.timeScale = 0.0f;
        }
		// Once the game is over the counters stop refreshing, so the last values stay on screen.
		if (!GameController.Static.isgameOver)
		{
			Distance_IngameCount();
			Kills_IngameCount();
			Cash_IngameCount();
			NitrousCount();
		}
	}

    /// <summary>
    /// Guards Home against repeated presses while the menu scene loads asynchronously.
    /// </summary>
    public bool isCallOnce;
    /// <summary>
    /// Each call takes 0.0005 off the shared health, and the bar mirrors it; for example, 100 calls
    /// lower it by 0.05. Image.fillAmount clamps to 0–1, so the bar reads health as a 0–1 fraction.
    /// </summary>
    public void DecreasePlayerHealth()
    {
        playerCarControl.Static.health -= 0.0005f;
        playerhealthimage.fillAmount = playerCarControl.Static.health;
    }
    /// <summary>
    /// Polls once per frame until an ad is ready, then shows it. A yield of null still resumes
    /// while timeScale is 0, so this keeps working after gamestop has frozen time.
    /// </summary>
    IEnumerator ShowAdWhenReady () {
		while (!Advertisement.IsReady ()) {
			yield return null;
		}
			
		Advertisement.Show (); 
	}
	
	/// <summary>
	/// Dispatches on the exact string passed by the UI; an unmatched name does nothing.
	/// </summary>
	public void OnButtonClick(string ButtonName)
    {

        { 
            switch (ButtonName)
            {
                case "Pause":
				// Shows the preloaded interstitial and immediately requests the next one.
				GameObject.Find("admob").SendMessage("ShowInterstitial");
				GameObject.Find("admob").SendMessage("RequestInterstitial");
				
                    soundMain.sound.buttonClick();
                    Time.timeScale = 0f;
                    HudMenu.SetActive(false);
                    ResumeMenuParent.SetActive(true);

                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    
                    break;
                case "Resume":
                    soundMain.sound.buttonClick();
                    Time.timeScale = 1f;
                    ResumeMenuParent.SetActive(false);
                    HudMenu.SetActive(true);

                    SoundController.Static.bgSound.mute = false;
                    soundMain.sound.stopPausesound();
                    soundMain.sound.BgSound();

                    break;
                case "N20":
                    // Boosting only starts when no boost is active, and only a started boost
                    // schedules its shutdown.
                    if (!isN2o)
                    {
                        bootupN2OSpeed();
                        // Invoke runs on scaled time, so pausing holds the 5-second boost until
                        // play resumes.
                        Invoke("DisableN2oSpeed", 5f);
                    }
                    break;
                case "PlayAgain":
                    soundMain.sound.buttonClick();
                    // Reloads the current scene; the new instance's Start restores timeScale to 1.
                    SceneManager.LoadScene(Application.loadedLevelName);
                    break;
                case "nextlevel":
                    soundMain.sound.buttonClick();
                    break;
                case "Home":
                    if (!isCallOnce)
                    {
                        isCallOnce = true;
                            SceneManager.LoadSceneAsync("3dMenu");
                            ResumeMenuParent.SetActive(false);
                        soundMain.sound.buttonClick();

                    }

                    break;
                case "Topleft":
                    playerCarControl.Static.Bulletegenerateinposition1();
                    carMuzzleFlash.Static.flashPositionfrontLeft();
                    break;
                case "TopRight":
                    playerCarControl.Static.Bulletegenerateinposition3();
                    carMuzzleFlash.Static.flashPositionFrontRight();
                    break;
                case "BottomLeft":
                    playerCarControl.Static.Bulletegenerateinposition2();
                    carMuzzleFlash.Static.flashPositionbackLeft();
                    break;
                // This key ends in a space, and the caller must pass it exactly that way to match.
                case "BottomRight ":
                    playerCarControl.Static.Bulletegenerateinposition4();
                    carMuzzleFlash.Static.flashPositionbackRight();
                    break;
                // Opens the end menu directly, without GameEnd's game-over flag, best-distance
                // save or boost shutdown.
                case "TestEndScreen":
                    lateActiveGameEndMenu();
                    break;
            }
        }
    }



    void bootupN2OSpeed()
    {

        // With no charges left, nothing changes and isN2o stays false.
        if (inGameNitrousCount == 0)
        {
            return;
        }

        // isDoubleSpeed is static on playerCarControl, so the 1.5 multiplier applies wherever that
        // class reads it. DisableN2oSpeed sets it back to 1.
        playerCarControl.isDoubleSpeed = 1.5f;
        isN2o = true;
        inGameNitrousCount -= 1;
        SoundController.Static.Booster.volume = 1f;
        playerCarControl.Static.NitroAnimTrigger();
        carParticleController.Static.SwithchNitrousEffect(true);
        CameraFieldOfViewChange.Static.SmoothChangeFov(90f);
    }
    void DisableN2oSpeed()
    {
        playerCarControl.isDoubleSpeed = 1f;//normal speed
        isN2o = false;
        SoundController.Static.Booster.volume = 0f;
        carParticleController.Static.SwithchNitrousEffect(false);
        CameraFieldOfViewChange.Static.Reset();
    }



    /// <summary>
    /// Makes GameEnd act only once per scene instance.
    /// </summary>
    bool doOnce;
    public void GameEnd()
    {

        if (!doOnce)
        {
            doOnce = true;

            // Ends any active boost at once. A pending timed shutdown still runs later and just
            // repeats the same resets.
            DisableN2oSpeed();

            GameController.Static.isgameOver = true;
            BestDistance();
            HudMenu.SetActive(false);


            soundMain.sound.stopbgsound();
            soundMain.sound.pausesound();

            // The half-second delay uses scaled time, so it waits if time is frozen.
            Invoke("lateActiveGameEndMenu", 0.5f);
        }
    }

    public void lateActiveGameEndMenu()
    {
      
        // When Unity Ads is already ready, the coroutine shows the ad straight away. Otherwise the
        // admob interstitial is shown and a new one is requested.
        if (Advertisement.IsReady()) {
			StartCoroutine(ShowAdWhenReady());
		}
			else{
                
				GameObject.Find("admob").SendMessage("ShowInterstitial");
				GameObject.Find("admob").SendMessage("RequestInterstitial");
				
			}
        GameEndMenuParent.SetActive(true);

          SoundController.Static.bgSound.mute = true;
        
          soundMain.sound.stopbgsound();
          soundMain.sound.pausesound();
    }



    private void Multiplier_IngameCount()
    {
    }

    private void NitrousCount()
    {
        nitrousCount_ForButtonMode.text = "" + inGameNitrousCount;
        nitrousCount_ForAccelarationMode.text = "" + inGameNitrousCount;
    }

    private void Kills_IngameCount()
    {
        ZombiekillsText.text = "" + inGameKillsCount;
    }
	
	/// <summary>
	/// Called one second after a level completes; it freezes all scaled time, which also stops the
	/// distance counter.
	/// </summary>
	void gamestop()
	{
		Time.timeScale = 0f;
	}

    

    /// <summary>
    /// Raw accumulated seconds, kept as a float so rounding only happens for display and target
    /// checks.
    /// </summary>
    float distanceCount;
    private void Distance_IngameCount()
    {
        if (GameController.Static.isGameStarted)
        {
            // Adds one metre per second of scaled time. For example, after 19.6 s of started play
            // distanceCount is 19.6, which rounds to 20 and completes level 0.
            inGameDistance = Mathf.RoundToInt(distanceCount += Time.deltaTime * 1f);
            distanceCountText.text = "" + inGameDistance + " m";

            // Saved level n (0 for the first) completes when the rounded distance equals
            // 20 × (n + 1), so level 2 finishes at 60 m. Levels outside 0–9 never complete here.
            // The open window keeps the block from running again while the distance still rounds
            // to the target.
            if (PlayerPrefs.GetInt("level") == 0)
            {
                if (inGameDistance == 20 && !completewindow.activeSelf)
                {
                    
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    // Runs in the same frame the target is reached, so the saved best becomes at
                    // least the level's target, such as 20.
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    // The distance keeps counting during this second; the open window stops the
                    // block from running again.
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 1)
            {
                if (inGameDistance == 40 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 2)
            {
                if (inGameDistance == 60 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 3)
            {
                if (inGameDistance == 80 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 4)
            {
                if (inGameDistance == 100 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 5)
            {
                if (inGameDistance == 120 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 6)
            {
                if (inGameDistance == 140 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 7)
            {
                if (inGameDistance == 160 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 8)
            {
                if (inGameDistance == 180 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }

            if (PlayerPrefs.GetInt("level") == 9)
            {
                if (inGameDistance == 200 && !completewindow.activeSelf)
                {
					if (Advertisement.IsReady()) {
						StartCoroutine(ShowAdWhenReady());
					}
					else{
						
						GameObject.Find("admob").SendMessage("ShowInterstitial");
						GameObject.Find("admob").SendMessage("RequestInterstitial");
						
					}
                    completewindow.SetActive(true);
                    BestDistance();
                    SoundController.Static.bgSound.mute = true;
                    
                    soundMain.sound.stopbgsound();
                    soundMain.sound.pausesound();
                    Invoke("gamestop", 1f);
                }
            }
        }
    }

    


    private void Cash_IngameCount()
    {
        cashCountText.text = "" + inGameCashCount;
    }

    /// <summary>
    /// Overwrites the saved best only on a strictly longer run, and always refreshes the text from
    /// the stored value. For example, stored 45 with a 60 m run saves and shows 60, while a 30 m
    /// run leaves 45.
    /// </summary>
    void BestDistance()
    {
        if (PlayerPrefs.GetFloat("BestDistance", 0f) < inGameDistance)
        {
            // Set only when a record is broken; otherwise it keeps its default.
            ingamebestDistance = inGameDistance;
            PlayerPrefs.SetFloat("BestDistance", inGameDistance);
        }
        bestDistancecount.text = "" + PlayerPrefs.GetFloat("BestDistance", 0f);
    }
}
