/*
 * Keeps the level's kill count, coins and grenade ammo, and redraws three text labels from them
 * every frame; enemy health scripts add to the counts through the static cashinstance, which Start
 * assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cash : MonoBehaviour
{

	public static Cash cashinstance;
	[HideInInspector]
	public int deadzombie;
	[HideInInspector]
	public int cashperzombie;
	[HideInInspector]
	public int grenadecount;

    public Text cashCount;
	public Text Zombiekill;
	public Text grenade;

	public WeaponBehavior grenadeAmmo;
	void Start ()
	{
		cashinstance = this;

	}

	void Update ()
	{
		Kills_zombis ();
		cash ();
		grenadeincrement ();
	}

	void Kills_zombis ()
	{
		Zombiekill.text = "" + deadzombie;
	}

	void cash ()
	{
		cashCount.text = "" + cashperzombie;
	}

	void grenadeincrement ()
	{
		grenade.text = "" + grenadeAmmo.ammo;
	}
}
