/*
 * Tracks an enemy's health. When it first falls below zero, the enemy plays its death sound and
 * credits Cash; on the next Update it spawns deadReplacement, which is destroyed after one second,
 * and destroys itself.
 */
using UnityEngine;

public class MaleEnemyhealth : MonoBehaviour
{
	public float current_AH;
	public float maximum_AH;
	public Transform deadReplacement;
	public Animation AnimationComponent;
	private Transform dead;
	public AudioClip dieSound;
	[HideInInspector]
	public float hbLength;
	
	public enum enemy
	{
		changehealth,
		dead
	}
	
	public enemy a;
	void Start ()
	{
		current_AH = maximum_AH;
		AnimationComponent = GetComponent<Animation> ();
	}

	void Update ()
	{
		switch (a) {
		case enemy.changehealth:
			// Subtracting zero only repeats the death check each frame.
			changeAH (0);
			break;
		case enemy.dead:
			// The spawned replacement is kept in dead so that its delayed Destroy can target it.
			dead = Instantiate (deadReplacement, transform.position, transform.rotation);
			
			Destroy (dead.gameObject, 1f);
			Destroy (this.gameObject);
			break;
		}
	}

	public void changeAH (float health)
	{
		current_AH -= health;
		// Death needs health below zero, and plays dieSound when one is assigned; each death adds 5
		// coins and one kill, once.
		if (current_AH < 0 && a != enemy.dead) {				
			if (dieSound)
				PlayAudioAtPos.PlayClipAt (dieSound, this.transform.position, 5f, 1f, 1f, 1f, 500f);
			a = enemy.dead;
			Cash.cashinstance.cashperzombie += 5;
			Cash.cashinstance.deadzombie++;
			
		}
	}
}
