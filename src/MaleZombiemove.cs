/*
 * Makes an enemy chase the object tagged "Girl". Start finds that target and caches the
 * NavMeshAgent and audio source. Each Update turns the enemy toward the target and, beyond one
 * unit, runs toward it and starts the footstep loop once; within one unit, it idles and halts the
 * agent by setting its own position as the destination. OnEnable, which runs before Start,
 * prepares the legacy clips unless useMecanim is set, in which case it only fetches the Animator.
 */
using UnityEngine;
using System.Collections;

public class MaleZombiemove : MonoBehaviour
{
	private float dis;
	[HideInInspector]
	public Transform zombie;
	[HideInInspector]
	private Transform mytransform;
	public bool useMecanim;
	[HideInInspector]
	public Animation AnimationComponent;
	[HideInInspector]
	public NavMeshAgent malezombie_navmesh;
	[HideInInspector]
	public Animator AnimatorComponent;
	public Transform objectWithAnims;
	public float walkSpeed = 1;
	/// <summary>
	/// This is a Slerp factor per second: at 60 frames per second, each frame covers about 0.83
	/// percent of the remaining angle to the target.
	/// </summary>
	private float rotationspeed = 0.5f;
	public float walkAnimSpeed = 1.0f;

	[Tooltip("Sound effects to play for NPC footsteps.")]
	public AudioClip[] footSteps;

	[Tooltip("Volume of footstep sound effects.")]
	public float footStepVol = 0.5f;

	[Tooltip("Time between footstep sound effects when walking (sync with anim).")]
	public float walkStepTime = 1.0f;

	[Tooltip("Time between footstep sound effects when running (sync with anim).")]
	public float runStepTime = 1.0f;

	private float stepInterval;
	private float stepTime;
	private AudioSource footstepsFx;
	private bool footStepsStarted;
	
	void Start ()
	{
		zombie = GameObject.FindGameObjectWithTag ("Girl").transform;
		mytransform = transform;
		malezombie_navmesh = GetComponent<NavMeshAgent> ();
		// Footsteps share the enemy's audio source and keep the running pace.
		footstepsFx = GetComponent<AudioSource> ();
		stepInterval = runStepTime;
	}

	void OnEnable ()
	{
		if (objectWithAnims == null) {
			objectWithAnims = transform;
		}
		if (!useMecanim) {
			AnimationComponent = objectWithAnims.GetComponent<Animation> ();
			AnimationComponent.wrapMode = WrapMode.Loop;
			// Layer -1 sits below the default layer 0, so clips left on layer 0 take precedence
			// over these loops.
			AnimationComponent ["idle"].layer = -1;
			AnimationComponent ["walk"].layer = -1;
			AnimationComponent ["run"].layer = -1;
			AnimationComponent ["walk"].speed = walkAnimSpeed;
			AnimationComponent ["run"].speed = walkAnimSpeed;
			AnimationComponent.Stop ();
		} else {
			AnimatorComponent = objectWithAnims.GetComponent<Animator> ();
		}
	}
	// Update is called once per frame
	void Update ()
	{
		if (!zombie) {
			return;
		}
		dis = (zombie.position - transform.position).magnitude;
	
		mytransform.rotation = Quaternion.Slerp (mytransform.rotation, Quaternion.LookRotation (zombie.position - mytransform.position), rotationspeed * Time.deltaTime);
	
		if (Vector3.Distance (zombie.position, mytransform.position) > 1) {
			
			malezombie_navmesh.SetDestination (zombie.transform.position);
			if (!useMecanim)
				AnimationComponent.CrossFade ("run", 0.3f);
			// The flag ensures the footstep coroutine is started only once; it keeps looping even
			// while the enemy stands idle.
			if (!footStepsStarted) {
				footStepsStarted = true;
				StartCoroutine (PlayFootSteps ());
			}
		} else {
			if (!useMecanim)
				AnimationComponent.CrossFade ("idle", 0.2f);
			malezombie_navmesh.SetDestination (transform.position);
			
		}
	}

	/// <summary>
	/// Plays a random footstep clip every stepInterval seconds; if there are no clips or the
	/// interval is zero, it only waits.
	/// </summary>
	IEnumerator PlayFootSteps ()
	{
		while (true) {
			if (footSteps.Length > 0 && stepInterval > 0) {
				footstepsFx.pitch = 1;
				
				//set footstepFx volume
				footstepsFx.volume = footStepVol;

				//assign clip to fx source
				footstepsFx.clip = footSteps [Random.Range (0, footSteps.Length)];

				//play sound effect
				footstepsFx.PlayOneShot (footstepsFx.clip);
			}
			yield return new WaitForSeconds (stepInterval);
		}
	}
}
