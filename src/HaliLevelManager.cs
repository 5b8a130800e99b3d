/*
 * Turns on the level-select entries for this mode that match saved progress: unlocked entries from
 * 0 up to the stored Haliunlocks value, and lock overlays from the stored Halilocks value to the
 * end.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class HaliLevelManager : MonoBehaviour  
{
    public GameObject[] lockLevels;
    public GameObject[] UnlockLevels;



    public HaliLevelManager()
    {

    }
    void Start()
    {
        // The bound is inclusive, so a fresh save (Haliunlocks 0) still opens entry 0, and
        // Haliunlocks 2 opens entries 0, 1 and 2.
        for (int i = 0; i <= PlayerPrefs.GetInt("Haliunlocks") && i < UnlockLevels.Length; i++)
        {
            UnlockLevels[i].SetActive(true);
        }

        // With Halilocks 2 and five lock objects, entries 2 to 4 show their locks.
        for (int i = PlayerPrefs.GetInt("Halilocks"); i < lockLevels.Length; i++)
        {
            lockLevels[i].SetActive(true);
        }
    }



    // Update is called once per frame
    void Update()
    {

    }

}
