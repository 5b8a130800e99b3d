using UnityEngine;

/// <summary>
/// Lets a hit pass damage on to the hostage's health.
/// </summary>
public class headhit : MonoBehaviour {

	 [HideInInspector]public PlayerHealth ph;
	public AudioClip diesoundClip;
	float damage =3;

	// Use this for initialization
	void Start () {
		// Needs an object tagged "Girl" that has a PlayerHealth component.
		ph = GameObject.FindGameObjectWithTag ("Girl").GetComponent<PlayerHealth> ();
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	public void headshot(float  health){
		ph.changehealth (health);
		// The health bar always drops by a fixed 0.03, whatever health value is passed in.
		ph.healthImg.fillAmount -=damage/100;
		GetComponent<AudioSource> ().PlayOneShot (diesoundClip);

	}
}
