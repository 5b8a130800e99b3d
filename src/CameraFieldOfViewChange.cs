/*
 * Eases the camera's field of view toward a target. Start records the original FOV,
 * SmoothChangeFov sets a new target, and Reset restores the original. Each frame Lerp closes the
 * fraction SpeedtoChange × deltaTime of the remaining gap. For example, speed 2 at 60 fps closes
 * about 3% per frame, so the FOV approaches the target gradually rather than linearly.
 */
using UnityEngine;

public class CameraFieldOfViewChange : MonoBehaviour
{
    Camera thisCamera;
    public float SpeedtoChange;
    /// <summary>
    /// The FOV captured at Start, used as the Reset target.
    /// </summary>
    float currentFOV;
    public float targetFiledOfViewValue = 90f;

    public static CameraFieldOfViewChange Static;
    // Use this for initialization
    void Start()
    {
        Static = this;
        thisCamera = GetComponent<Camera>();
        currentFOV = thisCamera.fieldOfView;
        targetFiledOfViewValue = currentFOV;
    }


    public void Reset()
    {
        targetFiledOfViewValue = currentFOV;
    }

    public void SmoothChangeFov(float target)
    {
        targetFiledOfViewValue = target;
    }

    float incrementCount;

    // Update is called once per frame
    void Update()
    {
        incrementCount = SpeedtoChange * Time.deltaTime;

        if (thisCamera.fieldOfView != targetFiledOfViewValue)
        {

            incrementCount = SpeedtoChange * Time.deltaTime;
            thisCamera.fieldOfView = Mathf.Lerp(thisCamera.fieldOfView, targetFiledOfViewValue, incrementCount);
        }
    }
}
