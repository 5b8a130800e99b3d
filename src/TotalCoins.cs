using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin balance, saved under "TotalCoins"; other scripts reach it through Static.
/// </summary>
public class TotalCoins : MonoBehaviour
{
    public static TotalCoins Static;
    public Text coinsText;

    public int totalCoins
    {
        get { return PlayerPrefs.GetInt("TotalCoins", 0); }
    }

    void OnEnable()
    {
        Static = this;
    }

    void Update()
    {
        coinsText.text = "" + totalCoins;
    }

    public void SubtractCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", totalCoins - coins);
    }
}
