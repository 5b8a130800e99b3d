/*
 * At scene start, reads the saved gunindex and marks the matching weapon as owned: 1 is M4, 2 is
 * M5, 3 is Ak47 and 4 is sniper. Any other value, including the default 0, grants none of them.
 */
using UnityEngine;

public class SelectGun : MonoBehaviour {
	public WeaponBehavior M4;
	public WeaponBehavior M5;
	public WeaponBehavior Ak47;
	public WeaponBehavior sniper;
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
		
	}
}
