/*
 * Moves an object around three points found by name, from point1 to point2 to point3 and back to
 * point1. Each frame it moves toward the current point at speed; within 0.1 units it waits for
 * staytime, 15 seconds, then advances index. At point1 it faces target throughout the wait; at
 * point2 and point3 it faces target only when leaving. time resets to 30 at each switch and counts
 * down while moving.
 */
using UnityEngine;

public class halicontrol : MonoBehaviour {



	public Transform point1;
	public Transform point2;
	public Transform point3;
	public Transform target;
	public int index =0 ;
	public float speed;
	public float time =0;
	private float d1 ;
	private float d2 ;
	private float d3;
	private float staytime= 15;
	// Use this for initialization
	void Start () {

		// These lookups replace any points set in the Inspector, so the scene needs objects named
		// point1, point2 and point3.
		point1 = GameObject.Find ("point1").transform;
		point2 = GameObject.Find ("point2").transform;
		point3 = GameObject.Find ("point3").transform;
	}
	
	// Update is called once per frame
	void Update () {

		// All three distances are recomputed every frame, though only the one for the current
		// index is used.
		d1= (point1.position - transform.position).magnitude;
		d2= (point2.position - transform.position).magnitude;
		d3= (point3.position - transform.position).magnitude;

		// target is never looked up, so it must be assigned before the first frame.
		Vector3 lookPos = target.position - transform.position;

	
		// Index 0, 1 and 2 select the leg; any other value leaves the object standing still.
		if (index==0) {
			transform.position= Vector3.MoveTowards (transform.position, point1.position, speed*Time.deltaTime );
			
			time -=Time.deltaTime;
			if(d1<0.1){
				Quaternion rotation = Quaternion.LookRotation(lookPos);
				transform.rotation = rotation;
				Quaternion xx =transform.localRotation;
				
				transform.localRotation = Quaternion.Slerp(xx,rotation,Time.deltaTime );
				staytime -=Time.deltaTime;
			
				// The 0.1 threshold ends the wait after about 14.9 s rather than a full 15.
				if(staytime<0.1f){
				index =1;
				staytime =15;
					time=30;
				}
			}

		
		}else 	if(index==1){
			transform.position = Vector3.MoveTowards (transform.position, point2.position, speed * Time.deltaTime);
			time -=Time.deltaTime;
			// At point2 and point3 the turn toward target happens once, as the wait ends.
			if(d2<0.1){
				staytime -=Time.deltaTime;
				if(staytime<0.1f){
					Quaternion rotation = Quaternion.LookRotation(lookPos);
					transform.rotation = rotation;
					index =2;
					staytime =15;
					time=30;
				}
			}



		}else if(index==2){
			transform.position= Vector3.MoveTowards (transform.position, point3.position, speed * Time.deltaTime);
			time -=Time.deltaTime;
			if(d3<0.1){
				staytime -=Time.deltaTime;
				if(staytime<0.1f){
					Quaternion rotation = Quaternion.LookRotation(lookPos);
					transform.rotation = rotation;
					// Index returns to 0, so the route repeats endlessly.
					index =0;
					staytime =15;
					time=30;
				}
			}
		}
	}
}
