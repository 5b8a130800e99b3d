/*
 * Holds the player's health, which enemy attacks lower through changehealth. Start initializes
 * Unity Ads and asks "admob" to preload an interstitial. Calling dead waits one second, stops the
 * background and pause sounds, and swaps the player panel for the game-over screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class PlayerHealth : MonoBehaviour
{
	public float currenthealth;
	[HideInInspector]
	public float hbLength;
	[HideInInspector]
	public PlayerWeapons PlayerWeaponsComponent;
	[HideInInspector]
	public  WeaponBehavior WeaponBehaviorComponent;
	public GameObject gameover;
	public GameObject playerpanel;
	public int maximumhealth;
	public Image healthImg;

	private bool addscallonetime;
	 

	void Start ()
	{
		Advertisement.Initialize ("UNITY_ADS_GAME_ID", false);
		GameObject.Find ("admob").SendMessage ("RequestInterstitial");

		currenthealth = maximumhealth;
		

	}

	void OnEnable ()
	{
		PlayerWeaponsComponent = GetComponent<PlayerWeapons> ();
	}

	IEnumerator ShowAdWhenReady() {
		// Polls once per frame until an ad is ready.
		while (!Advertisement.IsReady())
			yield return null;

		Advertisement.Show();
	}

	void Update ()
	{
		changehealth (0);
	}



	void OnGUI ()
	{
	}

	public void changehealth (float health)
	{
		currenthealth -= health;
	}

	public void dead ()
	{
		StartCoroutine (waitedtime ());
	}

	IEnumerator waitedtime ()
	{
		yield return new WaitForSeconds (1f);
		// Only the first death shows an ad, preferring Unity Ads when ready and otherwise admob's
		// interstitial; the panel swap happens on every call.
		if (addscallonetime == false) {
			if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAdWhenReady ());
			} else {
				GameObject.Find ("admob").SendMessage ("ShowInterstitial");
				GameObject.Find ("admob").SendMessage ("RequestInterstitial");
			}
			addscallonetime = true;
		}

		soundMain.sound.stopbgsound ();
		soundMain.sound.pausesound ();

		gameover.SetActive (true);
		playerpanel.SetActive (false);
       
	}
}
