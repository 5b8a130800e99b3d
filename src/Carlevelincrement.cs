/*
 * Advances car-mode progress when its object is enabled, and loads the next car level through
 * next. OnEnable raises Carlocks and Carunlocks together, and only when the current level is at or
 * past Carunlocks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Carlevelincrement : MonoBehaviour {

    

    public Carlevelincrement()
    {

    }
        void OnEnable()
    {
        // Level 3 with Carunlocks 3 moves both counters to 4; replaying level 1 with Carunlocks 4
        // changes nothing.
        if (PlayerPrefs.GetInt("level") >= PlayerPrefs.GetInt("Carunlocks"))
        {
            PlayerPrefs.SetInt("Carlocks", PlayerPrefs.GetInt("Carlocks") + 1);

            PlayerPrefs.SetInt("Carunlocks", PlayerPrefs.GetInt("Carunlocks") + 1);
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
				
				// The new index is saved before CarPlay loads, so the loaded scene reads the
				// following level.
				PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level")+1);
				
				Application.LoadLevel("CarPlay");
				Debug.Log ("work");
				break;
				
			
			
		}
		
		
		
	}
}
