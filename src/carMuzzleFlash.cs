/*
 * Each public method turns on one of four flash objects and schedules hideFlashes after flashTime
 * seconds, which turns off all four. Static holds the most recently enabled instance.
 */
using UnityEngine;

/// <summary>
/// Shows a gun point's muzzle flash for a moment; other scripts reach it through Static.
/// </summary>
public class carMuzzleFlash : MonoBehaviour
{
    public static carMuzzleFlash Static;
    public GameObject frontLeftFlash, frontRightFlash, backLeftFlash, backRightFlash;
    public float flashTime = 0.1f;

    void OnEnable()
    {
        Static = this;
    }

    public void flashPositionfrontLeft()
    {
        showFlash(frontLeftFlash);
    }

    public void flashPositionFrontRight()
    {
        showFlash(frontRightFlash);
    }

    public void flashPositionbackLeft()
    {
        showFlash(backLeftFlash);
    }

    public void flashPositionbackRight()
    {
        showFlash(backRightFlash);
    }

    void showFlash(GameObject flash)
    {
        flash.SetActive(true);
        // Every call schedules its own hide, so a hide still pending from an earlier shot can cut
        // a newer flash short.
        Invoke("hideFlashes", flashTime);
    }

    void hideFlashes()
    {
        frontLeftFlash.SetActive(false);
        frontRightFlash.SetActive(false);
        backLeftFlash.SetActive(false);
        backRightFlash.SetActive(false);
    }
}
