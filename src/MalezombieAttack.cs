/*
 * Lets an enemy damage the object tagged "Girl" through its PlayerHealth. Each Update calls Attack
 * while the target is within maxdistance and counts the cooldown down to exactly zero. A hit needs
 * the target in front and the cooldown at zero; it plays the attack sound and spawns the blood
 * overlay. Once the target's health is below zero, the hit also calls dead and freezes time three
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class MalezombieAttack : MonoBehaviour
{
	[HideInInspector]
	public Animation AnimationComponent;
	[HideInInspector]
	public PlayerHealth ph;
	[HideInInspector]
	public Transform zombie;
	[HideInInspector]
	public Animator AnimatorComponent;
	[HideInInspector]
	public bool zombiefound;
	public GameObject blood;
	public bool useMecanim;
	public Transform objectWithAnims;
	public  float shootAnimSpeed;
	public float damage;
	public float maxdistance;
	private float cooldowntimer;
	private Transform mytransform;
	public Texture2D painTexture;
	private Color PainColor = new Color( 0.221f, 0f, 0f, 0.44f );

	[Tooltip("Sound effect for NPC attack.")]
	public AudioClip firesnd;

	[Tooltip("Random value to add to NPC attack sound for variety.")]
	public float fireFxRandPitch = 0.86f;

	private AudioSource aSource;

	void OnEnable ()
	{
		if (objectWithAnims == null) {
			objectWithAnims = transform;
		}
		if (!useMecanim) {
			AnimationComponent = objectWithAnims.GetComponent<Animation> ();
			AnimationComponent.wrapMode = WrapMode.Loop;
			AnimationComponent ["attack1"].wrapMode = WrapMode.Once;
			AnimationComponent.Stop ();
            
			AnimationComponent ["attack1"].speed = shootAnimSpeed;
			AnimationComponent ["idle"].layer = -1;
		} else {
			AnimatorComponent = objectWithAnims.GetComponent<Animator> ();
		}

		//setup audio source for npc attack
		aSource = GetComponent<AudioSource> ();
	}

	void Start ()
	{
		zombie = GameObject.FindGameObjectWithTag ("Girl").transform;
		mytransform = transform;
		// Start overrides any inspector value, so the reach is always one unit.
		maxdistance = 1;
		cooldowntimer = 0;
		ph = zombie.GetComponent (typeof(PlayerHealth)) as PlayerHealth;
	}
	
	void Update ()
	{
		if (!zombie) {
			return;
		}
		float dis;
		dis = Vector3.Distance (zombie.position, mytransform.position);
		if (dis < maxdistance) {
			Attack ();
		}
		if (cooldowntimer > 0) {
			cooldowntimer -= Time.deltaTime;
		}
		// Clamping matters because Attack fires only when the cooldown equals exactly zero.
		if (cooldowntimer < 0) {
			cooldowntimer = 0;
		}
		
	}

	void Attack ()
	{
		Vector3 dir;
		dir = Vector3.Normalize (zombie.position - mytransform.position);
		float dot;
		dot = Vector3.Dot (dir, transform.forward);
		// A positive dot product means the target lies within 90 degrees of this enemy's forward
		// direction.
		if (dot > 0 && cooldowntimer == 0) {
			ph.changehealth (damage);
            // This treats the bar as 0 to 1 over 100 health: 10 damage lowers it by 0.1.
            ph.healthImg.fillAmount -=   damage/100;
			cooldowntimer = 3.0f;
			if (!useMecanim)
				AnimationComponent.CrossFade ("attack1", 0.3f);
			aSource.clip = firesnd;

			//play sound with random pitch
			aSource.pitch = Random.Range (fireFxRandPitch, 1.0f);

			//avoid divide by 0
			if (aSource.volume > 0) {
				// The source volume multiplies the scale, so the effective loudness is 0.8; for
				// example, a volume of 0.5 gives a scale of 1.6.
				aSource.PlayOneShot (aSource.clip, 0.8f / aSource.volume);
			}

			GameObject painter = Instantiate ( blood );
			painter.GetComponent<PainFade>().FadeIn( PainColor, painTexture, 0.75f );


			if (ph.currenthealth < 0) {
				ph.dead ();
				if (!useMecanim)
					AnimationComponent.Stop("attack1");
				aSource.mute=true;
				StartCoroutine(waitedtime());
			}

		}
	}
	IEnumerator waitedtime () {
		yield return new WaitForSeconds(3f);
		Time.timeScale = 0f;
	}
}
