/*
 * Spawns a Zombie at a random spawn point two seconds after Start, then every eight seconds, with
 * each coroutine run scheduling the next.
 */
using UnityEngine;
using System.Collections;

public class ZombieSpawner : MonoBehaviour 
{
    public Transform Zombie;
    public Transform[] SpawnPoints;

	// Use this for initialization
	void Start () 
    {
        StartCoroutine(SpawnEnemy(2f));
	}

    IEnumerator SpawnEnemy(float sec)
    { 
        yield return new WaitForSeconds (sec);
        // The integer Random.Range excludes the maximum, so each point is equally likely.
        Transform SP = SpawnPoints[Random.Range(0, SpawnPoints.Length)];
        Instantiate(Zombie, SP.position, SP.rotation);
        StartCoroutine(SpawnEnemy(8f));
    }
	
	// Update is called once per frame
	void Update () 
    {
 
	}


}
