/*
 * Drives one zombie. Each frame it measures the straight-line distance to the object tagged
 * "Girl". Farther than one unit, it walks there with the NavMeshAgent. Closer, it stops and
 * attacks on a timer. Each hit lowers PlayerHealth, shrinks its health bar and spawns a pain
 * overlay. Reaching 1 health or below triggers death and freezes the game three seconds later.
 */
using UnityEngine;
using System.Collections;

public class ZombieAI : MonoBehaviour
{
    [HideInInspector]
    public GameObject Player;
    [HideInInspector]
    public PlayerHealth ph;
    float Distance;
    public GameObject blood;

    [HideInInspector]
    public NavMeshAgent Zombie;
    [HideInInspector]
    public Animation AnimZombie;
    public float ZombieSpeed;
    public float damage;
    [HideInInspector]
    public PlayerHealth PlayerDamage;
    public Texture2D painTexture;
    public AudioClip attacksound;
    Color PainColor = new Color(0.221f, 0, 0, 0.44f);

    int Index;
    /// <summary>
    /// Seconds until the next attack while in range, where 0 means ready.
    /// </summary>
    float Counter;

    void Start()
    {
        AudioSource Sound = GetComponent<AudioSource>();
        Player = GameObject.FindGameObjectWithTag("Girl");
        Zombie = GetComponent<NavMeshAgent>();
        AnimZombie = GetComponent<Animation>();
        // This requires a Girl-tagged object carrying PlayerHealth to exist at Start.
        PlayerDamage = (PlayerHealth)Player.GetComponent(typeof(PlayerHealth));
        Index = Random.Range(0, 2);
        Sound.Play();
    }

    void ApplyDamage()
    {
        if (PlayerDamage.currenthealth > 1)
        {
            AnimZombie.Play("attack");
            gameObject.GetComponent<AudioSource>().PlayOneShot(attacksound);
            PlayerDamage.changehealth(damage);
            // The fill drops by damage/100, so damage 10 lowers it by 0.1.
            PlayerDamage.healthImg.fillAmount -= damage / 100;
            GameObject painSplash = Instantiate(blood);
            painSplash.GetComponent<PainFade>().FadeIn(PainColor, painTexture, 0.75f);
            Counter = 2f;
        }
        // This check runs after changehealth, so if that call leaves health at 1 or below, death
        // follows in the same call.
        if (PlayerDamage.currenthealth <= 1)
        {
            PlayerDamage.dead();
            Debug.Log("die");
            StartCoroutine(waitedtime());
            Counter = 2f;
        }
    }

    void Update()
    {
        if (!Player)
        {
            return;
        }
        Distance = (Player.transform.position - transform.position).magnitude;

        // At exactly 1 unit neither branch runs.
        if (Distance > 1f)
        {
            AnimZombie.Play("walk");
            Zombie.speed = ZombieSpeed;
            Zombie.SetDestination(Player.transform.position);

        }

        if (Distance < 1f)
        {
            Zombie.SetDestination(transform.position);
            // Counter reaches 0 only through the clamp below, so the first close frame attacks.
            // Setting it to 2 and then subtracting frame time spaces hits about two seconds apart.
            if (Counter == 0)
            {
                ApplyDamage();
            }
            if (Counter >= 0)
            {
                Counter -= Time.deltaTime;
            }
            if (Counter <= 0)
            {
                Counter = 0f;
            }
        }

    }

    IEnumerator waitedtime()
    {
        yield return new WaitForSeconds(3);
        // Setting timeScale to 0 halts scaled time for the whole game.
        Time.timeScale = 0;
    }
}
