/*
 * Grants the saved weapon at start, using the same gunindex rule as SelectGun. It refreshes the
 * grenade label every frame and counts the kills reported through InstantiateBonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class gunmanager : MonoBehaviour {

	public WeaponBehavior M4;
	public WeaponBehavior M5;
	public WeaponBehavior Ak47;
	public WeaponBehavior sniper;
	public WeaponBehavior grenade;
	public GameObject bonus;
	public AudioClip GrenadepickClip;
	public Text grnadeText;
	private int i=0;
    private int count;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("gunindex")==1){
			M4.haveWeapon = true;
		}
		if(PlayerPrefs.GetInt("gunindex")==2){
			M5.haveWeapon = true;
		}
		if(PlayerPrefs.GetInt("gunindex")==3){
			Ak47.haveWeapon = true;
		}
		if(PlayerPrefs.GetInt("gunindex")==4){
			sniper.haveWeapon = true;
		}
	}
	

	// Update is called once per frame
	void Update () {

		// Rewritten each frame, the label always shows the grenade ammo, including the bonus added
		// below.
		grnadeText.text = grenade.ammo.ToString ();
		
	}
    /// <summary>
    /// Each call adds 5 to Cash's per-zombie cash. Only on the third call does it also spawn bonus,
    /// give one grenade and play the pickup sound. count only ever rises, so later calls give no
    /// more bonuses.
    /// </summary>
    public void InstantiateBonus()
    {
		Cash.cashinstance.cashperzombie=Cash.cashinstance.cashperzombie+5;
        count++;
		if (count==3) {
				    // With z = 1, the point is one unit in front of the main camera at the
				    // screen's centre.
				    Instantiate (bonus, Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2, 1)), Quaternion.identity);
				grenade.ammo++;
				// This object needs an AudioSource for the pickup sound.
				GetComponent<AudioSource>().PlayOneShot (GrenadepickClip);
		}

       
    }
}
