/*
 * Each frame, places objtransform at the screen centre, 100 world units in front of the main
 * camera, so it follows any camera movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class manuplayer : MonoBehaviour
{

	private float _sensitivity;
	private Vector3 _mouseReference;
	private Vector3 _mouseOffset;
	public Vector3 _rotation;
	private bool _isRotating;

	public Transform objtransform;

	void OnEnable()
	{
        
	}
	// Update is called once per frame
	void Update()
	{
		objtransform.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 100));
	}
}
