/*
 * Drives a chasing enemy. Start picks the object tagged Girl or Player as the target. walk turns
 * toward it and runs, and once within one unit switches to idle, enables dogAttack and disables
 * this script. When a is death, Update plays the death clip, schedules stopanim and the removal of
 * deadbody, and turns the script off.
 */
using UnityEngine;

public class dogMovement : MonoBehaviour {


    public GameObject deadbody;
    [HideInInspector]public Transform Dog;
	public float walkSpeed = 1;
	private float rotationspeed = 0.5f;
	[HideInInspector]public Animation animationComponent;
    [HideInInspector]public enemyhealth Eh;
    [HideInInspector]public PlayerHealth Ph;
    public Transform objectWithAnims;
    [HideInInspector]public dogAttack attack;
    /// <summary>
    /// GetComponent returns this same script, so disabling stopmovement stops this object's own
    /// chase.
    /// </summary>
    [HideInInspector]public dogMovement stopmovement;
    private float cooldowntimer;
	/// <summary>
	/// Set only when girl or player is ticked, like Dog; with neither flag, Dog stays null and walk
	/// returns at once.
	/// </summary>
	private Transform mytransform;
	private float dis;
	public bool girl;
	public bool player;
	private bool dog;
    private Animation anim;


    public  DogAI a = DogAI.walk;
	public enum DogAI{walk,death};
	void OnEnable(){
		animationComponent = objectWithAnims.GetComponent<Animation>();
		animationComponent.Stop();
		Eh=GetComponent<enemyhealth> ();
		attack = GetComponent<dogAttack>();
		stopmovement=GetComponent<dogMovement>();

	}
	void Start () {
	
		if(girl)
		{
			// If both flags are ticked, the Player lookup below runs second and wins.
			Dog = GameObject.FindGameObjectWithTag("Girl").transform;
			mytransform=objectWithAnims;
		}
		
		if(player)
		{
			Dog = GameObject.FindGameObjectWithTag("Player").transform;
			mytransform=objectWithAnims;
		}
	}

	// Update is called once per frame
	void Update () {
		
		switch (a) {
		case DogAI.walk:
			walk(); 
			break;
		case DogAI.death:
				animationComponent.CrossFade("death_03");
                // Runs once: turning this script off stops the repeats, and the Invoke and Destroy
                // still come due.
                Invoke("stopanim",0.6f);
                Destroy (deadbody.gameObject, 3f);
                enabled = false;
		break;
		
		}
	}
	

	public void walk(){

		if( !Dog ){
			return;
		}



		// Each frame turns a fraction of the remaining angle, e.g. 0.5 × 0.02 s is 1% per frame at
		// 50 fps.
		mytransform.rotation = Quaternion.Slerp(mytransform.rotation, Quaternion.LookRotation(Dog.position - mytransform.position), rotationspeed * Time.deltaTime);
		
		// Two moves happen each frame: this object heads straight for the target, and the animated
		// object steps along its own facing, both at walkSpeed units per second.
		transform.position = Vector3.MoveTowards (transform.position, Dog.position, walkSpeed*Time.deltaTime);
		mytransform.position += mytransform.forward * walkSpeed * Time.deltaTime;  
			// Past 1 unit it keeps running; within it the chase ends for good, since nothing in
			// this script turns itself back on.
			if( Vector3.Distance( Dog.position, mytransform.position )>1f )
				{ 
				animationComponent.CrossFade("run_fast");
				}
			else
				{ 
					animationComponent.CrossFade("idle_03");
					attack.enabled=true;
					stopmovement.enabled=false;
				}
		
	}
    /// <summary>
    /// Called 0.6 s after the death cross-fade starts, this stops every clip on objectWithAnims.
    /// </summary>
    void stopanim(){
        animationComponent.Stop();
	
	}
	
}
