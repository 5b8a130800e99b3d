/*
 * Holds a static list of all ZombiePositionRight-tagged slot objects, rebuilt on enable.
 * Right-side zombies draw slots from it and return them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombiestargetRight : MonoBehaviour
{
    public static List<GameObject> Avalabletargets;
    void OnEnable()
    {
        Avalabletargets = new List<GameObject>();
        AddAllEnemies();
    }

    public void AddAllEnemies()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("ZombiePositionRight");
        foreach (GameObject enemy in go)
            Avalabletargets.Add(enemy);
    }
}
