/*
 * Spawns one creep prefab per second at a random point inside the min/max rectangle and records
 * each one in a list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnCs : MonoBehaviour
{
    
    private List<GameObject> creeps;
    public GameObject creepPrefab;
    protected float spawnDelay = 1f;
    protected float spawnTimer;

    public float minX = -6, maxX = 6;
    public float minY = -2, maxY = 6;

    
    void Start()
    {
        creeps = new List<GameObject>();
    }

    
    void Update()
    {
        Spawn();
    }

    void Spawn()
    {
        spawnTimer += Time.deltaTime;
        if (spawnTimer < spawnDelay)
            return;
        spawnTimer = 0;

        // Count is checked before adding, so at most eight creeps are made; destroyed creeps stay
        // in the list and still count.
        if (creeps.Count > 7)
            return;

        // The third spawn sees Count 2 and is named CreepPrefab #3.
        int index = creeps.Count + 1;
        GameObject creep = Instantiate(creepPrefab);
        Vector3 randomPosition = new Vector3(
            Random.Range(minX, maxX),
            Random.Range(minY, maxY), 0);
        creep.transform.position = randomPosition;
        creep.name = "CreepPrefab #" + index;
        creeps.Add(creep);
        
    }
}
