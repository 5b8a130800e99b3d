using UnityEngine;
 
public class Ace_Event : MonoBehaviour {
 
	public enum Mode
	{
		Trigger = 0, //Trigger another object's functions - MUST be USED with an OBJECT
		Replace = 1, // Destroy Object and Create another object in its place
		Activate = 2, // activate the objects, allows use of the function by another object
		Enable = 3, // enable the object or script - ex opening a door or turning on a camera
		Animate = 4, // play the object's animation
		Deactivate = 5, // Deactivate the object
	}

	// The object and its functions to be targeted
	public Object target;
	
	//What will the object do?
	public Mode action = Mode.Activate;
 
	//for replacing the object
	public GameObject source;
	
	//Rules for running repeat triggers
	public int triggerCount = 1;
	public bool repeatTrigger = false; //run on every trigger instead of only when the count reaches zero
	public bool RunAtOnEnable = false;
	public bool RunAtDisable = false;
	
	private void DoActivateTrigger() {
		// Counts down on every call; without repeatTrigger the action runs only when the count
		// reaches exactly zero, so a start value of 0 or less never fires.
		--this.triggerCount;
		
		if (this.triggerCount == 0 || this.repeatTrigger) {
			
			// Falls back to this object when no target is set.
			var obj = this.target ?? this.gameObject;
			Behaviour objComp = obj as Behaviour;
 
			// A Behaviour target acts on its GameObject; targets of any other type leave both null
			// and do nothing.
			GameObject objGameObj  = obj as GameObject;
			if (objComp != null)
				objGameObj  = objComp.gameObject;
 
			switch (action)
			{
			case Mode.Trigger:
				// Needs a target: with none the broadcast would reach this event again.
				if (objGameObj && this.target != null) 
					objGameObj.BroadcastMessage("DoActivateTrigger");
				break;
			case Mode.Replace:
				if(source != null && objGameObj != null)
				{
					Instantiate(source, objGameObj.transform.position, objGameObj.transform.rotation);
					DestroyObject(objGameObj);
				}
				break;
			case Mode.Activate:
				if (objGameObj != null) objGameObj.SetActive(true);
				break;
			// Needs a Behaviour target; a GameObject target is left unchanged.
			case Mode.Enable:
				if (objComp != null) objComp.enabled = true;
				break;
			case Mode.Animate:
				if (objGameObj != null && objGameObj.GetComponent<Animation>() != null) 
				objGameObj.GetComponent<Animation>().Play();
				break;
			case Mode.Deactivate:
				if (objGameObj != null) objGameObj.SetActive(false);
				break;
			}
		}
	}
 
	//normal trigger
	private void OnTriggerEnter(Collider other)
	{
		
		
			DoActivateTrigger();
		
	}

	void OnEnable () 
	{
		if(RunAtOnEnable)
		{
			DoActivateTrigger();
		}
	}
	
	void OnDisable () 
	{
		if(RunAtDisable)
		{
			DoActivateTrigger();
		}
	}
 
}
