/*
 * Turns on the car level-select entries that match saved progress: unlocked entries from 0 up to
 * the stored Carunlocks value, and lock overlays from the stored Carlocks value to the end.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CarLevelManager : MonoBehaviour  
{
    public GameObject[] lockLevels;
    public GameObject[] UnlockLevels;



    public CarLevelManager()
    {

    }
    void Start()
    {
        // The bound is inclusive, so a fresh save (Carunlocks 0) still opens entry 0, and
        // Carunlocks 2 opens entries 0, 1 and 2.
        for (int i = 0; i <= PlayerPrefs.GetInt("Carunlocks") && i < UnlockLevels.Length; i++)
        {
            UnlockLevels[i].SetActive(true);
        }

        // With Carlocks 2 and five lock objects, entries 2 to 4 show their locks.
        for (int i = PlayerPrefs.GetInt("Carlocks"); i < lockLevels.Length; i++)
        {
            lockLevels[i].SetActive(true);
        }
    }



    // Update is called once per frame
    void Update()
    {

    }

}
