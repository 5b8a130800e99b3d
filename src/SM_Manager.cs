using UnityEngine;
using System.Collections;

public class SM_Manager : MonoBehaviour {
    public GameObject Objective;
   public GameObject Success;
    public GameObject DamageHanlder;
    public GameObject Pause;
    bool doOnce;

    
	// Use this for initialization
	void Start () {

        Objective.SetActive(true);
        // Frozen only until the first Update, which sees the objective active and restores time.
        Time.timeScale = 0;
	}
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        Objective.SetActive(false);
    }

    IEnumerator WaitToDie()
    {
        yield return new WaitForSeconds(3);
        Time.timeScale = 0;
        Success.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        vp_FPPlayerDamageHandler player = DamageHanlder.GetComponent<vp_FPPlayerDamageHandler>();
        // Starts a new Wait every frame while the objective shows. The first one to finish hides
        // it after 3 scaled seconds.
        if (Objective.activeInHierarchy)
        {
            StartCoroutine(Wait());
            Time.timeScale = 1;
        }

        

        // Dying ends a survival round with the Success panel, 3 scaled seconds later. Only the
        // first frame at zero health starts the wait.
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
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu",UnityEngine.SceneManagement.LoadSceneMode.Single);
    }

    public void RestartGame()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
