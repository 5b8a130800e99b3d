/*
 * Each frame, places objtransform at the world point 100 units in front of the main camera's
 * screen centre.
 */
using UnityEngine;

public class CarRotator : MonoBehaviour {

    float _sensitivity;
    private Vector3 _mouseReference;
    private Vector3 _mouseOffset;
     public Vector3 _rotation;
    private bool _isRotating;
    public Transform objtransform;
    void OnEnable()
    {

    }

    void Update()
    {
       objtransform.transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width/2, Screen.height/2, 100));
    }
}
