/*
 * Turns on the city level-select entries that match saved progress: unlocked entries from 0 up to
 * the stored Cityunlocks value, and lock overlays from the stored Citylocks value to the end.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CityLevelManager : MonoBehaviour  
{
    public GameObject[] lockLevels;
    public GameObject[] UnlockLevels;



    public CityLevelManager()
    {

    }
    void Start()
    {
        // The bound is inclusive, so a fresh save (Cityunlocks 0) still opens entry 0, and
        // Cityunlocks 2 opens entries 0, 1 and 2.
        for (int i = 0; i <= PlayerPrefs.GetInt("Cityunlocks") && i < UnlockLevels.Length; i++)
        {
            UnlockLevels[i].SetActive(true);
        }

        // With Citylocks 2 and five lock objects, entries 2 to 4 show their locks.
        for (int i = PlayerPrefs.GetInt("Citylocks"); i < lockLevels.Length; i++)
        {
            lockLevels[i].SetActive(true);
        }
    }



    // Update is called once per frame
    void Update()
    {

    }

}
