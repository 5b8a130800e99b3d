/*
 * Moves a plain zombie straight ahead until something kills it; it has no health bar and no target
 * slot. Start reads the current spawn side from GameController, turns the zombie to match, and
 * starts the Walk animation. Update then runs a small state machine: walk moves it forward, and
 * dead plays the death animation once. A collider whose name contains "carTrigger" awards a kill
 * and 5 cash, leaves a short-lived corpse and removes the zombie. A mouse click only switches it
 * to dead.
 */
using UnityEngine;

public class NormalZombieController : MonoBehaviour
{
    public float moveSpeed;
    Transform thistrans;
   Rigidbody rigidbody;
    public Animator ZombieAnim;
    Collider collider;
    public bool isRight;
    public bool isLeft;
    public bool middle;

    public GameObject playerobject;

    public GameObject DeadZombie;

    public enum ZombieStates
    {
        walk,
        dead,
        none
    }
    public ZombieStates PresentState;

    Transform thisTransform;
    int zombiehealth = 3;
    // Use this for initialization
    void Start()
    {
        thistrans = transform;
        rigidbody = GetComponent<Rigidbody>();
        collider = GetComponent<Collider>();
        playerobject = GameController.Static.playerobject;
        if(GameController.Static.presentstate==GameController.ZombieCreateStates.left)
        {
            // A left spawn turns +90 degrees about Y, so local forward becomes world +X. A right
            // spawn's -90 gives -X.
            thistrans.Rotate(0, 90, 0);
            isLeft = true;
        }
        else if(GameController.Static.presentstate==GameController.ZombieCreateStates.right)
        {

            thistrans.Rotate(0, -90, 0);
            isRight = true;
        }
        else if (GameController.Static.presentstate == GameController.ZombieCreateStates.middle)
        {
            
            thistrans.Rotate(0, 180, 0);
            // Middle spawns become kinematic triggers, so physics stops pushing them and their
            // collider reports overlaps as trigger events.
            rigidbody.isKinematic = true;
            collider.isTrigger = true;

        }

        ZombieAnim.SetBool("Walk", true);
        thisTransform = transform;
    }
    void Update()
    {
        switch (PresentState)
        {
            case ZombieStates.walk:
                thisTransform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
                break;
            
            case ZombieStates.dead:
                ZombieAnim.SetBool("death", true);
                // Moving on to none means the death flag is set only once. Later frames match no
                // case, so the zombie also stops moving.
                PresentState = ZombieStates.none;
                break;

        }

    }

   
    void OnTriggerEnter(Collider Hit)

    {
        if(Hit.name.Contains ("carTrigger"))
        {
            PresentState = ZombieStates.dead;
            Ace_IngameUiControl.Static.inGameKillsCount++;
            Ace_IngameUiControl.Static.inGameCashCount += 5;
            // The corpse appears at the trigger's position and rotation, not the zombie's, and is
            // removed after 1.1 seconds.
            GameObject a = Instantiate(DeadZombie, Hit.gameObject.transform.position, Hit.gameObject.transform.rotation);
            Destroy(a, 1.1f);
            SoundController.Static.playSoundFromName("ZomieRoar");
            Destroy(gameObject);
        }
    }
    void OnMouseDown ()
    {

        print("dumb zombie is destroyed");
        PresentState = ZombieStates.dead;
    }

}
