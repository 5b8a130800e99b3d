/*
 * Shows the end-of-game results. Start copies coins and kills from Cash and adds the coins to the
 * saved "TotalCoins" value, then each frame writes both numbers to text labels; onclick reloads
 * "GamePlay" or opens "3dMenu".
 */
using UnityEngine;
using UnityEngine.UI;

public class Endgamepanel : MonoBehaviour {

	
	public int totalkilled;
	public int totalcash;

	public Text texttotalkill;
	public Text textcash;
	
	public enum endgame
	{
		showcash
		
	}

	public endgame a;
	void Start () {
		finaltotalcash ();
		Totalcash ();
		killedzombie();
		a = endgame.showcash;
		
	}
	
	void Update () {
		switch (a) {
		case endgame.showcash:
			textcash.text = "" + Mathf.RoundToInt (totalcash);
			texttotalkill.text = ""+ Mathf.RoundToInt (totalkilled);
			break;
		}
	}

	void Totalcash ()
	{
		totalcash = Cash.cashinstance.cashperzombie;
	}

	void killedzombie ()
	{
		totalkilled = Cash.cashinstance.deadzombie;
	}

	void finaltotalcash ()
	{
		totalcash = Cash.cashinstance.cashperzombie;

		// Example: 100 stored plus 15 earned saves 115, once for each time this component starts.
		PlayerPrefs.SetInt ("TotalCoins" , PlayerPrefs.GetInt ("TotalCoins", 0) + totalcash);
	}

	public void onclick (string a)
	{
		switch (a) {
		case "playagain":
			Application.LoadLevel ("GamePlay");
			break;
		case "Menu":
			Application.LoadLevel("3dMenu");
			break;
		}
	}
}
