/*
 * Chases the object named Player with a NavMeshAgent while farther than 5 units. Within 5 units it
 * halts the agent where it stands, faces the Player-tagged object and plays the aiming animation.
 * Start must find all three references before Update uses them.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {


    [HideInInspector]
    public Transform TargetPlayer;

    [HideInInspector]
    public Animation Anim;
    public float Speed;

    [HideInInspector]
    public float Step;

    [HideInInspector]
    public float Distance;


    [HideInInspector]
    public UnityEngine.NavMeshAgent Enemy;
   



    void Start ()
    {
        TargetPlayer =  GameObject.Find("Player").transform;
        Anim = GetComponent<Animation>();
        Enemy = GetComponent<UnityEngine.NavMeshAgent>();
    }
    void Update () {
        // This is straight-line distance, not path length. At exactly 5.0 neither branch runs, so
        // the agent keeps its last destination.
        Distance = (transform.position - TargetPlayer.transform.position).magnitude;
        if (Distance > 5.0f)
        {
            Anim.CrossFade("run");
            Enemy.SetDestination(TargetPlayer.transform.position);
          
        }
       
        if (Distance < 5.0f)
            {
            Enemy.SetDestination(transform.position);
            transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
            Anim.Stop("run");
            Anim.CrossFade("standAimShoot");
            Anim["aim"].speed = 2f;
            
            }
            
      
       
    }

}
