/*
 * Tracks a zombie's health. At zero or below, Damage destroys destroyzombie, spawns the death
 * prefab picked in Start, and credits Cash with 5 and one kill.
 */
using UnityEngine;

public class ZombieHealth : MonoBehaviour 
{
    public float health;
    public GameObject[] DeathAnim;
    public GameObject destroyzombie;

    int Index;

    void Start()
    {
        // The integer Random.Range excludes the maximum, so any DeathAnim entry can be picked.
        Index = Random.Range(0, DeathAnim.Length);
    }

    void Update()
    {
    }

    public void Damage(float damage)
    {
        if(health > 0)
        {
            health -= damage;
        }
        if(health <= 0)
        {
            Destroy(destroyzombie);
            Instantiate(DeathAnim[Index], transform.position, transform.rotation);

            Cash.cashinstance.cashperzombie += 5;
            Cash.cashinstance.deadzombie++;
        }
    }

}
