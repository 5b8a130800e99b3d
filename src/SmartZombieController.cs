/*
 * Runs a zombie that walks toward the player's car and speeds up when near. It then leaps onto a
 * free slot beside the car and rides along attacking until it is shot or knocked off. For left or
 * right spawns, Start takes a random slot object out of the shared ZombiestargetLeft or
 * ZombiestargetRight list; OnDisable puts it back and lowers that side's count. Update advances
 * the walk, run, jumpToCar, Attack and dead states. OnTriggerEnter handles reaching a slot,
 * car-damage hits, bullets and the car's trigger, and updates the kill and cash counters on
 * Ace_IngameUiControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmartZombieController : MonoBehaviour
{
    public float speed;
    public float moveSpeed;

    public GameObject zombiepositionLeft;
    public GameObject zombiepositionRight;

    Transform thistrans;
    Rigidbody rigidbody;
    public Animator ZombieAnim;
    Collider collider;
    public bool isRight;
    public bool isLeft;
    public bool middle;
    /// <summary>
    /// Set in Start from the saved gun index and lowered by one per bullet. The kill checks read
    /// healthimage's fill amount, not this counter.
    /// </summary>
    int zombiehealth;
    public Transform PlayerTransform;
    public GameObject bloodEffect;
    /// <summary>
    /// Health bar object, shown only while the zombie is in Attack. Its image's fill amount decides
    /// bullet and car-damage deaths.
    /// </summary>
    [SerializeField]
    GameObject health;
    [SerializeField]
    Image healthimage;

    public enum ZombieStates
    {
        
        walk,
        jumpToCar,
        Attack,
        dead,
        none,
        run
    }

    public ZombieStates PresentState;

    public GameObject DeadZombie;
    float distance;
    /// <summary>
    /// Set when the zombie locks onto a slot, so any later slot trigger is ignored.
    /// </summary>
    bool isOnce;
    int danagecarhit = 2;

    // Use this for initialization
    void Start()
    {
        thistrans = transform;
        rigidbody = GetComponent<Rigidbody>();
        collider = GetComponent<Collider>();

            // Read once; every distance test in Update is measured to this transform.
            PlayerTransform = GameController.Static.playerobject.transform;

        if (GameController.Static.presentstate == GameController.ZombieCreateStates.left)
        {
            // After this turn a left zombie faces +X and a right one -X. The x comparisons in the
            // run state rely on that direction.
            thistrans.Rotate(0, 90, 0);
            isLeft = true;
            // When the side count is already zero no slot is taken, so zombiepositionLeft stays
            // unset and a later jump uses that empty value.
            if(GameController.Static.numberofzombiesleft==0)
            {
                return;
            }
            if(isLeft)
            {
                // Random.Range with int arguments excludes the upper bound, so the index stays
                // inside the list. Removing the pick stops a later zombie from drawing the same
                // slot until this one returns it.
                int randomnumber = UnityEngine.Random.Range(0, ZombiestargetLeft.Avalabletargets.Count);
                zombiepositionLeft = ZombiestargetLeft.Avalabletargets[randomnumber];
                ZombiestargetLeft.Avalabletargets.RemoveAt(randomnumber);
            }

        }
        else if (GameController.Static.presentstate == GameController.ZombieCreateStates.right)
        {

            thistrans.Rotate(0, -90, 0);
            isRight = true;
            if (GameController.Static.numberofzombiesright == 0)
            {
                return;
            }
            if (isRight)
            {
                int randomnumber = UnityEngine.Random.Range(0, ZombiestargetRight.Avalabletargets.Count);
                zombiepositionRight = ZombiestargetRight.Avalabletargets[randomnumber];
                ZombiestargetRight.Avalabletargets.RemoveAt(randomnumber);
            }
        }
            
        else if (GameController.Static.presentstate == GameController.ZombieCreateStates.middle)
        {
            // Middle spawns take no slot and set neither side flag, so OnDisable hands nothing
            // back for them.
            thistrans.Rotate(0, -90, 0);
            rigidbody.isKinematic = true;
            collider.isTrigger = true;

        }
        
        // Gun 0, 1 and 2 give 4, 2 and 1 health. Any other index leaves the counter at its default
        // of 0.
        if (PlayerPrefs.GetInt("gunindex",0) == 0)
        {
            zombiehealth = 4;
        }
        else if (PlayerPrefs.GetInt("gunindex",0) == 1)
        {
            zombiehealth = 2;
        }
        else if (PlayerPrefs.GetInt("gunindex",0) == 2)
        {
            zombiehealth = 1;
        }

    }

    /// <summary>
    /// Unity also calls this when the object is destroyed, as happens in the OnBecameInvisible and
    /// kill paths. So the slot returns to the pool whichever way the zombie ends.
    /// </summary>
    void OnDisable()
    {
        // A zombie that took no slot was never counted, so it gives nothing back.
        if (isLeft && zombiepositionLeft != null)
        {
            ZombiestargetLeft.Avalabletargets.Add(zombiepositionLeft);
            GameController.Static.numberofzombiesleft -= 1;
            // Each side clears its own slot flag.
            playerCarControl.Static.leftslots = 0;
        }
        else if (isRight && zombiepositionRight != null)
        {
            ZombiestargetRight.Avalabletargets.Add(zombiepositionRight);
            GameController.Static.numberofzombiesright -= 1;
            playerCarControl.Static.rightslots = 0;
        }

    }

    // Update is called once per frame
    void Update()
    {
       

        switch (PresentState)
        {
            case ZombieStates.walk:
              
                // The Walk flag is set every frame. Once within 20 units of the player, the state
                // becomes run and takes effect on the next frame.
                ZombieAnim.SetBool("Walk", true);
                transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
                 distance = Vector3.Distance(thistrans.position, PlayerTransform.position);
               
                health.SetActive(false);
                if (distance < 20f)
                {
                    PresentState = ZombieStates.run;
                }
                break;
            case ZombieStates.run:
                ZombieAnim.SetBool("Run", true);
                ZombieAnim.SetBool("Walk", false);
                // Run moves at five times walk speed; for example, moveSpeed 2 gives 10 units per
                // second.
                transform.Translate(Vector3.forward * moveSpeed*5 * Time.deltaTime);
               
                distance = Vector3.Distance(thistrans.position, PlayerTransform.position);
                // Within 12 units, a forward ray of up to 100 units must hit a collider whose tag
                // contains Player before the leap starts.
                if (distance < 12f)
                {
                    RaycastHit forwardHit;
                    Vector3 fwd = transform.TransformDirection(Vector3.forward);
                    Vector3 backwardfwd = transform.TransformDirection(-Vector3.forward);

                    if (Physics.Raycast(transform.position, fwd, out forwardHit, 100))
                    {
                        Debug.DrawRay(transform.position, fwd);
                        if (forwardHit.collider.tag.Contains("Player"))
                        {
                            // A left zombie whose x is already greater than the player's has
                            // passed the car, and so has a right zombie whose x is smaller.
                            // Returning leaves Update for this frame, which also skips the
                            // SetActive below, and the test repeats next frame.
                            if (isLeft)
                            {
                                if (thistrans.position.x > PlayerTransform.position.x)
                                {
                                    return;
                                }
                            }
                            if (isRight)
                            {
                                if(thistrans.position.x<PlayerTransform.position.x)
                                {
                                    return;
                                }

                            }

                            // This repeats the outer distance test, so it always holds when
                            // reached.
                            if (distance < 12f)
                            {
                                PresentState = ZombieStates.jumpToCar;
                                ZombieAnim.SetBool("Run", true);
                                ZombieAnim.SetBool("Walk", false);
                            }
                           
                        }

                    }
                }
                health.SetActive(false);
                break;
            case ZombieStates.jumpToCar:
                ZombieAnim.SetBool("Run", false);
                ZombieAnim.SetBool("Walk", false);
                // With a trigger collider, touching a slot arrives in OnTriggerEnter, which
                // switches the zombie to Attack.
                collider.isTrigger = true;
                if (isRight)
                {
                    // MoveTowards moves at most speed × deltaTime per frame and never overshoots
                    // the slot. For example, speed 10 at 60 fps moves about 0.17 units a frame.
                    thistrans.position = Vector3.MoveTowards(thistrans.position, zombiepositionRight.transform.position, Time.deltaTime * speed);
                }
                else if (isLeft)
                {
                    thistrans.position = Vector3.MoveTowards(thistrans.position, zombiepositionLeft.transform.position, Time.deltaTime * speed);
                }
                health.SetActive(false);

                break;
            case ZombieStates.Attack:
                // Attack repeats these settings and the reparenting on every frame it lasts.
                rigidbody.isKinematic = true;
                speed = 0;
                ZombieAnim.SetBool("Attack", true);
                ZombieAnim.SetBool("Walk", false);
                // Parenting to the car's parent makes the zombie travel with the car. The parent
                // test just below is therefore true, so the zombie's side flag is set to 1.
                thistrans.parent = playerCarControl.Static.parent.transform;
                if(isLeft&&thistrans.parent==playerCarControl.Static.parent.transform)
                {
                    playerCarControl.Static.leftslots = 1;
                }
                else if(isRight && thistrans.parent == playerCarControl.Static.parent.transform)
                {
                    playerCarControl.Static.rightslots = 1;
                }

                collider.isTrigger = true;
                health.SetActive(true);
               

                // Player health drops once per frame for as long as the zombie stays in Attack, so
                // the total loss grows with frame rate.
                Ace_IngameUiControl.Static.DecreasePlayerHealth();
                break;
            case ZombieStates.dead:
                // The dead state only holds the death animation. Removal comes from the delayed
                // Destroy issued where the state was entered.
                ZombieAnim.SetBool("death", true);
               
                break;
           

        }

    }

    void OnBecameInvisible()
    {
        // Unity fires this when no camera renders the zombie any longer. Destroying it also runs
        // OnDisable, which hands back the slot.
        Destroy(gameObject);


    }

    void OnTriggerEnter(Collider Hit)
    {
        if (Hit.tag == null)
        {
            Debug.Log("no tag obj is " + Hit.name);
        }
        // Slot objects carry this tag, so the zombie reacts to any left slot it touches, not only
        // the one it drew.
        if (Hit.tag == "ZombiePositionLeft" && PresentState != ZombieStates.dead&&isOnce==false)
        {
            if (isLeft)
            {
                // With nitro active, reaching the car kills the zombie for 15 cash. It is removed
                // 2.5 seconds later, leaving time for the death animation.
                if(Ace_IngameUiControl.Static.isN2o==true)
                {
                    PresentState = ZombieStates.dead;
                    Destroy(this.gameObject, 2.5f);
                    Ace_IngameUiControl.Static.inGameKillsCount++;
                    Ace_IngameUiControl.Static.inGameCashCount += 15;
                }
                else if (Ace_IngameUiControl.Static.isN2o == false)
                {
                    rigidbody.isKinematic = true;
                    isOnce = true;
                    PresentState = ZombieStates.Attack;
                    // Snapping to the slot's exact position lines the zombie up before the Attack
                    // state parents it to the car.
                    thistrans.position = new Vector3(Hit.gameObject.transform.position.x, Hit.gameObject.transform.position.y, Hit.gameObject.transform.position.z);
                    SoundController.Static.playSoundFromName("ZomieHit");
                }

            }

        }
        else if (Hit.tag == "ZombiePositionRight" && PresentState != ZombieStates.dead && isOnce == false)
        {

            if (isRight)
            {
                if (Ace_IngameUiControl.Static.isN2o == true)
                {
                    PresentState = ZombieStates.dead;
                    Destroy(this.gameObject, 2.5f);
                    Ace_IngameUiControl.Static.inGameKillsCount++;
                    Ace_IngameUiControl.Static.inGameCashCount += 15;
                }
                else if (Ace_IngameUiControl.Static.isN2o == false)
                {
                    rigidbody.isKinematic = true;
                    isOnce = true;
                    PresentState = ZombieStates.Attack;
                    thistrans.position = new Vector3(Hit.gameObject.transform.position.x, Hit.gameObject.transform.position.y, Hit.gameObject.transform.position.z);
                    SoundController.Static.playSoundFromName("ZomieHit");
                }

            }
        }
        // Each car-damage hit takes half the bar. Image clamps fillAmount to 0..1, so two hits
        // from full reach exactly 0. After one gun-0 bullet they go 0.75, 0.25, then a clamped 0,
        // which the equality test still catches.
        if (Hit.tag.Contains("Damagecars"))
        {
            SoundController.Static.playSoundFromName("ZomieHit");
            SoundController.Static.playSoundFromName("ZomieRoar");
            danagecarhit--;
            healthimage.fillAmount += -0.5f;
            if (healthimage.fillAmount == 0 && PresentState != ZombieStates.dead)
            {
                // Unparenting drops the body off the car, and both slot flags are cleared whatever
                // its side. This kill pays 15 cash and also costs the player one health decrease.
                PresentState = ZombieStates.dead;
                Destroy(gameObject, 2.5f);
                Ace_IngameUiControl.Static.inGameKillsCount++;
                Ace_IngameUiControl.Static.inGameCashCount += 15;
                transform.parent = null;
                playerCarControl.Static.leftslots = 0;
                playerCarControl.Static.rightslots = 0;
                Ace_IngameUiControl.Static.DecreasePlayerHealth();

                
            }
        }

        if (Hit.tag.Contains("Bullets"))
        {
            SoundController.Static.playSoundFromName("ZomieRoar2");
            zombiehealth -= 1;

            // The blood effect lives only 0.06 seconds.
            GameObject a = Instantiate(bloodEffect, Hit.transform.position, Hit.transform.rotation);
            Destroy(a, 0.06f);
            // Bar loss per bullet matches the gun: 0.25, 0.5, or 1 for gun 2 and above, so 4, 2 or
            // 1 hits kill.
            if (PlayerPrefs.GetInt("gunindex",0) == 0)
            {
                healthimage.fillAmount += -0.25f;
            }
            else if (PlayerPrefs.GetInt("gunindex",0) == 1)
            {
                healthimage.fillAmount += -0.5f;
            }
            else if (PlayerPrefs.GetInt("gunindex",0) >= 2)
            {
                healthimage.fillAmount += -1f;
            }
            // A bullet kill pays 5 cash and adds 0.00005 to the player's health bar fill.
            if (healthimage.fillAmount <= 0 && PresentState != ZombieStates.dead)
            {
                PresentState = ZombieStates.dead;
                Destroy(gameObject, 2.5f);
                Ace_IngameUiControl.Static.inGameKillsCount++;
                Ace_IngameUiControl.Static.inGameCashCount += 5;
                transform.parent = null;
                playerCarControl.Static.leftslots = 0;
                playerCarControl.Static.rightslots = 0;
                Ace_IngameUiControl.Static.playerhealthimage.fillAmount += 0.00005f;

            }
        }
        else if (Hit.name.Contains("carTrigger"))
        {
            
            // This branch runs only when the collider's tag lacks Bullets. Destroy takes effect at
            // the end of the frame, so the sound, counters and corpse below still run. The corpse
            // lasts 1.1 seconds at the trigger's position.
            collider.isTrigger = true;
            Destroy(gameObject);
            SoundController.Static.playSoundFromName("ZomieRoar");
            Ace_IngameUiControl.Static.inGameKillsCount++;
            Ace_IngameUiControl.Static.inGameCashCount += 5;
            GameObject a = Instantiate(DeadZombie, Hit.gameObject.transform.position, Hit.gameObject.transform.rotation);
            Destroy(a, 1.1f);
            
        }
    }



}
