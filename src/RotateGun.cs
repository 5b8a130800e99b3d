using UnityEngine;

public class RotateGun : MonoBehaviour 
{

	//=================================
	//private variable
	//=================================
	private bool WasRotating = false;
	/// <summary>
	/// Layer mask 4|(1&lt;&lt;8) = 260, layers 2 and 8. Start inverts it so the raycast hits every
	/// other layer.
	/// </summary>
	private LayerMask LM = 4|1<<8;
	private RaycastHit hit;
	public float rotSpeed = 2;
  
  

    // **********************************
    // Use this for testing with mouse
    void Start()
    {
        LM = ~LM;
    }

    void OnMouseDrag()
    {
        {
            float XaxisRotation = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;
            transform.RotateAround(Vector3.up, -XaxisRotation);
        }
    }

    // **********************************
    // Use this for using it on Mobile
    void Update()
    {
        //*********************************************
        // Touch
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            //Ray to trace touch onto surface
            Ray ray = Camera.main.ScreenPointToRay(touch.position);

            //cast out a ray and perform operations on it
            if (Physics.Raycast(ray, out hit, 50, LM) && Input.touchCount == 1)
            {
                //Rotate code
                if (touch.phase == TouchPhase.Began)
                {
					WasRotating = false;
                }
                if (touch.phase == TouchPhase.Moved)
                {
                    {
                        // Horizontal drag in pixels times rotSpeed gives degrees of yaw: 10 px at
                        // speed 2 turns 20 degrees.
                        transform.Rotate(0f, touch.deltaPosition.x * rotSpeed, 0f, Space.World);
						WasRotating = true;
                    }
                }

            }
        }
    }

}
