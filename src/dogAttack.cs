/*
 * Makes an attacker hurt the player on a three-second cycle; dogMovement enables it once the
 * target is within reach. Each time the cooldown reaches zero, DogAttack plays the attack clip,
 * applies damage to PlayerHealth, shrinks its health bar and restarts the timer. When health drops
 * below zero, it calls dead and freezes the game three seconds later.
 */
using UnityEngine;
using System.Collections;

public class dogAttack : MonoBehaviour {


	[HideInInspector]public Animation animationComponent;
    [HideInInspector]public PlayerHealth Ph;
    public Transform objectWithAnims;
	private float cooldowntimer;
	public float damage;
    
	
	void Start(){
        
		// The player rig needs an object named exactly mixamorig:Hips that carries PlayerHealth.
		Ph=GameObject.Find ("mixamorig:Hips").GetComponent<PlayerHealth>();
		
		animationComponent = objectWithAnims.GetComponent<Animation>();
		cooldowntimer = 0;
	}
	void Update () {
		DogAttack();
		if( cooldowntimer > 0 ){
			cooldowntimer -= Time.deltaTime;
		}
		// Clamping the overshoot to exactly 0 is what lets DogAttack's equality check fire.
		if( cooldowntimer < 0 ){
			cooldowntimer = 0;
		}
    }

    
	
	void DogAttack(){	
		if (cooldowntimer == 0) {
			animationComponent.CrossFade("attack_03");
			Ph.changehealth(damage);
            // Fill runs from 0 to 1, so damage 10 removes 0.1 of the bar.
            Ph.healthImg.fillAmount -= damage/100; 
            cooldowntimer = 3f;
			if(Ph.currenthealth<0){
                animationComponent.Stop("attack_03");
				Ph.dead();
				StartCoroutine(waitedtime());
            }
        }
	}
	IEnumerator waitedtime(){
		yield return new WaitForSeconds(3f);
		// WaitForSeconds counts scaled time, so the freeze comes three seconds after death, while
		// time is still running.
		Time.timeScale=0;
	}
}
