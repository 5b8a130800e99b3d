/*
 * Tracks an enemy's health. changeAH subtracts damage, and the first time health drops below zero
 * it plays the die sound, sets the state to dead and adds 5 to Cash's per-zombie cash and 1 to its
 * kill count. On the next Update, the dead state spawns deadReplacement for one second and
 * destroys this object.
 */
using UnityEngine;

public class enemyhealth : MonoBehaviour {


	public float current_AH;
	public float maximum_AH ;
	public Transform deadReplacement;
	private Transform dead;
	public AudioClip dieSound;
	[HideInInspector]public float hbLength;


    public enemy a = enemy.changehealth;
    public enum enemy{changehealth,dead};
	
	void Start () {
	
		// Health starts full each time the enemy spawns; with maximum_AH 10, one hit of 10 leaves
		// 0 and it still lives, while a further 0.5 kills it.
		current_AH = maximum_AH;
		
	
	}
	
	
	void Update () {
	
	switch (a) {
		case enemy.changehealth:
				// Applying 0 damage each frame changes nothing.
				changeAH (0);
			break;
			
		case enemy.dead:

				// The replacement takes this object's pose at the moment of death and is removed
				// one second later.
				dead = Instantiate (deadReplacement, transform.position, transform.rotation);
				Destroy (	dead.gameObject, 1f);
				Destroy(gameObject);
			break;

		}
	}



		public void changeAH(float health){ //damage to harm
	
			current_AH -=health;
			// Death needs health below zero, and plays the die sound when one is set; it pays once.
			if( current_AH < 0 &&  a != enemy.dead ){
				if (dieSound)
					PlayAudioAtPos.PlayClipAt(dieSound, transform.position, 5f , 1f, 1f, 1f, 500f);
				a =  enemy.dead;
                Cash.cashinstance.cashperzombie=Cash.cashinstance.cashperzombie+5;
                Cash.cashinstance.deadzombie++;
			}
		}
}
