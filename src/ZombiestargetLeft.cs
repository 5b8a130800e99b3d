/*
 * Keeps a static list of every object tagged ZombiePositionLeft, rebuilt whenever this component
 * is enabled. Left zombies draw slots from it at random and return them when disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class ZombiestargetLeft : MonoBehaviour
{
    public static List<GameObject> Avalabletargets;
    void OnEnable()
    {
        Avalabletargets = new List<GameObject>();
        AddAllEnemies();
    }

    public void AddAllEnemies()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("ZombiePositionLeft");
        foreach (GameObject enemy in go)
            Avalabletargets.Add(enemy);
    }

  
}
