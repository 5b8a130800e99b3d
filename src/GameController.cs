/*
 * Spawns traffic and zombies ahead of the player as it drives forward along z, from onGameStart
 * until isgameOver is set. Start finds the tagged player, or creates the car saved in
 * VehicleIndex, and records its z. Every 30 units of travel, Update spawns a car 40 units ahead.
 * Otherwise, every 10 units it spawns a zombie by the current lane state, which an Invoke chain
 * cycles left, right, middle every second.
 */
using UnityEngine;

public class GameController: MonoBehaviour
{
    public GameObject[] Zombies;
    public GameObject[] car;
    public GameObject playerobject;
    public float LastPosition;
    public float finalposition;
    /// <summary>
    /// Assigned in OnEnable, so it is available to other scripts' Start methods.
    /// </summary>
    public static GameController Static;
    public GameObject hitParticles;
    public GameObject[] playerCars;
    public bool isgameOver;
    public GameObject[] NormalZombie;
    public GameObject explosionPrefab;
    // Use this for initialization
    void OnEnable()
    {
        Static = this;
    }

    /// <summary>
    /// Recorded in Start but not read again here.
    /// </summary>
    float startPlayerCarPositionZ;

    void Start()
    {
        playerobject = GameObject.FindGameObjectWithTag("Player");
        if (playerobject == null)
        {
            playerobject = Instantiate(playerCars[PlayerPrefs.GetInt("VehicleIndex", 0)]);

        }
        startPlayerCarPositionZ = playerobject.transform.position.z;
        LastPosition = playerobject.transform.position.z;
        finalposition = playerobject.transform.position.z;
        // Starts the lane cycle, which runs from Start onward regardless of whether play has
        // begun.
        CreateLeft();
    }

    public bool isGameStarted;

    public void onGameStart()
    {
        isGameStarted = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (!isGameStarted || isgameOver)
        {
            return;
        }


        // Because of the else, a frame that spawns a car skips the zombie check and leaves
        // finalposition unchanged, so the zombie spawns on a later frame.
        if (playerobject.transform.position.z - LastPosition > 30)
        {
            CreateCars();

            LastPosition = playerobject.transform.position.z;
        }


        else if (playerobject.transform.position.z - finalposition > 10)
        {
            ZombieCreating();
            finalposition = playerobject.transform.position.z;
        }



    }

    void CreateCars()
    {





        GameObject temp =Instantiate(car[Random.Range(0, car.Length)], new Vector3(0, 0, playerobject.transform.position.z + 40), Quaternion.identity);

        // A car created after game over is kept with no timed destroy; otherwise it is removed
        // after 15 seconds.
        if (isgameOver)
        {
            return;
        }
        Destroy(temp, 15);
    }

    public enum ZombieCreateStates
    {
        left,
        right,
        middle
    }

    public ZombieCreateStates presentstate;

    /// <summary>
    /// These counters only rise, so each side spawns at most two zombies per scene; after that,
    /// those lane turns spawn nothing.
    /// </summary>
    public int numberofzombiesleft;
    public int numberofzombiesright;
    void ZombieCreating()
    {
        switch (presentstate)
        {
            case ZombieCreateStates.left:

                if (numberofzombiesleft < 2)
                {

                    Instantiate(Zombies[Random.Range(0, Zombies.Length)], new Vector3(-3.5f, -0.406f, playerobject.transform.position.z + 15), Quaternion.identity);
                    numberofzombiesleft++;
                    print("Zombie Created left" + numberofzombiesleft);
                }
                break;
            case ZombieCreateStates.right:

                if (numberofzombiesright < 2)
                {
                    Instantiate(Zombies[Random.Range(0, Zombies.Length)], new Vector3(3.5f, -0.406f, playerobject.transform.position.z + 20), Quaternion.identity);
                    numberofzombiesright++;
                    print("Zombie Created right" + numberofzombiesright);
                }
                break;
            case ZombieCreateStates.middle:
                // The int overload of Random.Range is used here, so the x position is always a
                // whole number.
                GameObject NormalB = Instantiate(NormalZombie[Random.Range(0, NormalZombie.Length)], new Vector3(Random.Range(3, -3), -0.406f, playerobject.transform.position.z + 20), Quaternion.identity);
                if (isgameOver)
                {
                    return;
                }

                Destroy(NormalB, 15);
                break;
        }
    }
    /// <summary>
    /// Each state lasts one second of scaled time and then hands off to the next, looping
    /// indefinitely.
    /// </summary>
    void CreateLeft()
    {
        presentstate = ZombieCreateStates.left;
        Invoke("CreateRight", 1f);
    }

    void CreateRight()
    {
        presentstate = ZombieCreateStates.right;
        Invoke("Createmiddle", 1f);

    }
    void Createmiddle()
    {
        presentstate = ZombieCreateStates.middle;
        Invoke("CreateLeft", 1f);
    }


    public void CreateExplosion(Vector3 pos, Quaternion rot)
    {
        Instantiate(explosionPrefab, pos, rot);
    }

}
