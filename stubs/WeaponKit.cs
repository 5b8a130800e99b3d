// Stand-ins for the first-person weapon and damage kit the first-person, time-trial and survival levels
// were built with: only the members the scripts call.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public bool haveWeapon;
}

public class PlayerWeapons : MonoBehaviour { }

public class vp_FPPlayerDamageHandler : MonoBehaviour
{
    public float CurrentHealth = 1f;
}

/// <summary>Shows a colour over the screen and fades it out; it keeps what it shows for a reader.</summary>
public class PainFade : MonoBehaviour
{
    public Color fadeColor;
    public Texture2D fadeTexture;
    float startAlpha, fadeLength, elapsed;

    public void FadeIn(Color color, Texture2D texture, float fadeTime)
    {
        fadeColor = color;
        fadeTexture = texture;
        startAlpha = color.a;
        fadeLength = fadeTime;
        elapsed = 0f;
    }

    void Update()
    {
        if (fadeLength <= 0f) return;
        elapsed += Time.deltaTime;
        fadeColor.a = startAlpha * (1f - Mathf.Clamp01(elapsed / fadeLength));
        if (elapsed >= fadeLength) Destroy(gameObject);
    }
}

/// <summary>Plays a clip from a temporary object at a position; the 3D settings are taken and unused.</summary>
public static class PlayAudioAtPos
{
    public static AudioSource PlayClipAt(AudioClip clip, Vector3 position, float volume, float spatialBlend, float pitch, float minDistance, float maxDistance)
    {
        GameObject temp = new GameObject("TempAudio");
        temp.transform.position = position;
        AudioSource source = temp.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Object.Destroy(temp, clip.length);
        return source;
    }
}
