/*
 * Advances city-mode progress when its object is enabled, and loads the next level through next.
 * OnEnable raises Citylocks and Cityunlocks together, and only when the current level is at or
 * past Cityunlocks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Citylevelincrement : MonoBehaviour {

    

    public Citylevelincrement()
    {

    }
        void OnEnable()
    {
        // Level 3 with Cityunlocks 3 moves both counters to 4; replaying level 1 with Cityunlocks
        // 4 changes nothing.
        if (PlayerPrefs.GetInt("level") >= PlayerPrefs.GetInt("Cityunlocks"))
        {
            PlayerPrefs.SetInt("Citylocks", PlayerPrefs.GetInt("Citylocks") + 1);

            PlayerPrefs.SetInt("Cityunlocks", PlayerPrefs.GetInt("Cityunlocks") + 1);
        }
    }

    void Start () {
       

      
	}
	
	// Update is called once per frame
	void Update () {

        
	}

	public	void next(int a)
		
	{
		
		switch (a)
		{
			case 1:
				
				// The new index is saved before GamePlay loads, so the loaded scene reads the
				// following level.
				PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
				
				Application.LoadLevel("GamePlay");
				Debug.Log ("work");
				break;
				
			
			
		}
		
		
		
	}
}
