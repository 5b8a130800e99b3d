/*
 * Each frame, turns objtransform by 20 times _rotation degrees per second and pins it to the
 * screen centre, z units in front of the main camera; OnEnable first applies one unscaled
 * _rotation step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectRotator : MonoBehaviour
{

    private float _sensitivity;
    public float z;
    private Vector3 _mouseReference;
    private Vector3 _mouseOffset;
    public Vector3 _rotation;
    private bool _isRotating;

    public Transform objtransform;

    void OnEnable()
    {
        objtransform.Rotate(_rotation);
    }
    // Update is called once per frame
    void Update()
    {

        objtransform.Rotate(_rotation * 20 * Time.deltaTime);
        objtransform.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, z));


    }
}
