using UnityEngine;

public class AntiAliasDisable : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Needs a camera tagged MainCamera that carries the Antialiasing image effect.
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
    }
} // End of AntiAliasDisable
