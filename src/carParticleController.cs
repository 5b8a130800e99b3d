using UnityEngine;

/// <summary>
/// Turns the car's nitro effects on and off; other scripts reach it through Static.
/// </summary>
public class carParticleController : MonoBehaviour
{
    public static carParticleController Static;
    public GameObject[] nitrousEffects;

    void OnEnable()
    {
        Static = this;
    }

    public void SwithchNitrousEffect(bool isOn)
    {
        foreach (GameObject effect in nitrousEffects)
        {
            effect.SetActive(isOn);
        }
    }
}
