/*
 * Runs a time-trial round. The objective panel shows while time is frozen, then the Timer counts
 * down. The end of the countdown freezes time and shows Success, and a player death shows Failure
 * three seconds later.
 */
using UnityEngine;
using System.Collections;

public class TTM_Manager : MonoBehaviour {
    public GameObject DisplayTime;
    public GameObject Objective;
    public GameObject Success;
    public GameObject Failure;
    public GameObject DamageHanlder;
    public GameObject Pause;
    bool doOnce;

 

    
	// Use this for initialization
	void Start () {

        Objective.SetActive(true);
        Time.timeScale = 0;
	}
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        Objective.SetActive(false);
        DisplayTime.SetActive(true);
    }

    IEnumerator WaitToDie()
    {
        yield return new WaitForSeconds(3);
        Time.timeScale = 0;
        Failure.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        Timer timer = DisplayTime.GetComponent<Timer>();
        vp_FPPlayerDamageHandler player = DamageHanlder.GetComponent<vp_FPPlayerDamageHandler>();
        // While the objective panel is up, each frame unfreezes time and starts a 3-second scaled
        // wait that hides the panel and reveals the timer.
        if (Objective.activeInHierarchy)
        {
            StartCoroutine(Wait());
            Time.timeScale = 1;
        }

        // Sec drops below zero on the frame its countdown passes zero; with Min at 0, that marks
        // the end.
        if (timer.Sec < 0 && timer.Min == 0)
        {
            Time.timeScale = 0;
            Success.SetActive(true);
        }

        // doOnce stops later frames at zero health from starting more waits.
        if (player.CurrentHealth <= 0 && !doOnce)
        {
            doOnce = true;
            StartCoroutine(WaitToDie());
        }
	}

    public void Paused()
    {
        Time.timeScale = 0;
        Pause.SetActive(true);
    }
    public void Resume()
    {
        Time.timeScale = 1;
        Pause.SetActive(false);
    }
    public void MainMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu", UnityEngine.SceneManagement.LoadSceneMode.Single);
    }

    public void RestartGame()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
