/*
 * Tracks an enemy's health and, once it falls below zero, switches to the dead state and adds 5
 * coins and one kill to Cash. After that, each frame asks for deadbody to be destroyed after 3
 * seconds.
 */
using UnityEngine;

public class Doghealth : MonoBehaviour
{
	public GameObject deadbody;
	public float current_AH;
	public float maximum_AH;

	public Transform objectWithAnims;
	[HideInInspector]
	public float hbLength;
	[HideInInspector]
	public Animation animationComponent;

	public enum enemy
	{
		changehealth,
		dead
	}
	
	public enemy a;
	void Start ()
	{
		animationComponent = objectWithAnims.GetComponent<Animation> ();

		current_AH = maximum_AH;
		
	}

	void Update ()
	{
		switch (a) {
		case enemy.changehealth:
			// Subtracting zero leaves health unchanged, so this call only re-runs the below-zero
			// check each frame.
			changeAH (0);
			break;


		case enemy.dead:
			Destroy (deadbody.gameObject, 3);
			break;
		}
	}


	public void changeAH (float health)
	{
		current_AH -= health;
		if (current_AH < 0) {
			a = enemy.dead;
			Cash.cashinstance.cashperzombie += 5;
			Cash.cashinstance.deadzombie++;
		}
	}
	void stopanim ()
	{
		animationComponent.Stop ();
	}
}
