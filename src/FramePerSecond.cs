/*
 * Shows the frame rate of the last frame alone, 1 divided by its duration; 0.02 seconds gives 50.
 */
using UnityEngine;

public class FramePerSecond : MonoBehaviour {

    Rect FpsRect;
    GUIStyle Style;
	
	void Start () {

        FpsRect = new Rect(100,100,400,100);
        Style = new GUIStyle();
        Style.fontSize = 30;
	}
	
	
	void Update () {
	
	}

    void OnGUI()
    {
        float FPS = 1 / Time.deltaTime;
        GUI.Label(FpsRect,"FPS : "+ FPS, Style);
    }
}
