/*
 * Counts down minutes and seconds from the static TimeCount and writes "Min :Sec" to a UI Text
 * each frame, with seconds truncated.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    public Text TimeText;
    public static float TimeCount;
  
    [HideInInspector]
    public float Sec = 1;

    public int Min;

    // Use this for initialization
    void Start()
    {
        if(TimeCount > 60)
        {
            // For example, TimeCount 150 gives Min 2 and Sec 30. At 60 or below, Sec keeps its
            // field value.
            Min = (int)TimeCount / 60;
            Sec = (int)TimeCount % 60;
        }
    
    }

    // Update is called once per frame
    void Update()
    {
        if (Sec <= 0 & Min > 0)
        {
            TimeCount -= Time.deltaTime;
            Min -= 1;
            Sec = 60;
        }

        if (Sec > 0)
        {
            Sec -= Time.deltaTime;
        }
           TimeText.text = Min.ToString() +" :" + ((int)Sec).ToString();
        
    }
}
