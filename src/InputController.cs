/*
 * Turns player input into a steering value and writes it every frame to
 * playerCarControl.Static.moveHorizontal. On enable, a saved "control" preference picks tilt or
 * on-screen button mode and shows the matching object. Buttons and arrow keys set a target that
 * the axis eases toward, while tilt mode copies the accelerometer's x reading directly. Pointer
 * handlers subscribe to OnpointerDown events on enable and unsubscribe on disable.
 */
using UnityEngine;

public class InputController : MonoBehaviour {

	public float HorizontalAxis;
	public static InputController Static;
	public GameObject Accelaration_Mode;
	public GameObject Button_mode;
	[Range(-1.0f, 1.0f)]
	public float TargetHorizontal;
	private  float AxisSpeed = 10f;
	private bool isButtonMode = true;
	// Use this for initialization
	 void OnEnable()
	{
		// An unsaved preference defaults to 1, which means tilt mode; any value other than 1 or 2
		// leaves both objects unchanged and keeps isButtonMode at its last value.
		if(PlayerPrefs.GetInt("control", 1) == 1)
		{
			Accelaration_Mode.SetActive (true);
			Button_mode.SetActive (false);
			isButtonMode = false;
		}
		else if(PlayerPrefs.GetInt("control", 1) == 2)
		{
			Accelaration_Mode.SetActive (false);
			Button_mode.SetActive (true);
			isButtonMode = true;
		}
		OnpointerDown.buttonDown += onButtonDown;
		OnpointerDown.buttonUp += onButtonUp;
	}

	void OnDisable()
	{
		OnpointerDown.buttonDown -= onButtonDown;
		OnpointerDown.buttonUp -= onButtonUp;
	}

	void onButtonDown(object obj, System.EventArgs args)
	{
		// The sender's ToString text chooses the side, and any other sender is ignored.
		switch (obj.ToString()) 
		{
		case "Button_left":
			SetHorizontalAxisToMinuesOne ();
			break;
		case "Button_Right":
			SetHorizontalAxisToOne ();
			break;
		}
	}

	void onButtonUp(object obj, System.EventArgs args)
	{
		switch (obj.ToString()) {
		case "Button_left":
			SetHorizontalAxisToZero ();
			break;
		case "Button_Right":
			SetHorizontalAxisToZero ();
			break;
		}
	}

	void Start () {
		Static = this;
	}
	
	// Update is called once per frame
	void Update () {
		Inputkeys();
		if(isButtonMode)
		{
			// At 60 fps the blend factor is 10 × 1/60 ≈ 0.167, so moving from 0 toward 1 gives
			// about 0.167 after one frame.
			HorizontalAxis = Mathf.Lerp(HorizontalAxis, TargetHorizontal, AxisSpeed * Time.deltaTime);
		}
		else
		{
			HorizontalAxis = Input.acceleration.x;
		}
		// playerCarControl.Static must already be set before this line runs.
		playerCarControl.Static.moveHorizontal = HorizontalAxis;
	}
	public void SetHorizontalAxisToOne()
	{
		TargetHorizontal = 1;
	}

	public void SetHorizontalAxisToMinuesOne()
	{
		TargetHorizontal = -1;
	}

	public void SetHorizontalAxisToZero()
	{
		TargetHorizontal = 0;
	}

	void Inputkeys()
	{
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			SetHorizontalAxisToMinuesOne();
		}
		// Releasing either arrow sets the target to zero even while the other arrow is still held.
		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			SetHorizontalAxisToZero();
		}
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			SetHorizontalAxisToOne();
		}
		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			SetHorizontalAxisToZero();
		}
	}
}
