/*
 * Destroys its object DeadBodyTime seconds after it starts, through a coroutine launched in Start.
 */
using UnityEngine;
using System.Collections;

public class ZombieDeadBody : MonoBehaviour
{
    public float DeadBodyTime;

    void Start()
    {
        StartCoroutine (Wait(DeadBodyTime));
    }
    IEnumerator Wait(float sec)
    {
        yield return new WaitForSeconds(sec);

        Destroy(gameObject);
    }
    void Update()
    {

    }
}
