using UnityEngine;

/// <summary>
/// The game's music and click player; other scripts reach the live instance through sound.
/// </summary>
public class soundMain : MonoBehaviour
{
    public static soundMain sound;
    public AudioSource clickSound;
    public AudioSource bgMusic;
    public AudioSource pauseMusic;

    void OnEnable()
    {
        sound = this;
    }

    public void buttonClick()
    {
        clickSound.Play();
    }

    public void BgSound()
    {
        bgMusic.Play();
    }

    public void stopbgsound()
    {
        bgMusic.Stop();
    }

    public void pausesound()
    {
        pauseMusic.Play();
    }

    public void stopPausesound()
    {
        pauseMusic.Stop();
    }
}
