/*
 * Builds an endless track ahead of the player. Floor prefabs spawn every 80 units and pooled tower
 * objects are reused every 4 units, both triggered from Update by the player's z position. Floor
 * pieces are created and later destroyed after a delay. Towers come from a pool that grows when no
 * inactive object is free.
 */
using System.Collections.Generic;
using UnityEngine;

public class RowManager : MonoBehaviour {

    public GameObject prefab;
    public GameObject towers;
    public GameObject startPlace;
    public float timeToDestroy;

    float spawnZ;
    List<GameObject> activePrefabs;

    List<GameObject> pooledTowersObjects;
    public int pooledTowersAmount;
    float towersSpawnZ = 1f;

    public static int lastPrefabIndex = 0;
    float prefabLength = 80f;

    // Use this for initialization
    void Start () {

        pooledTowersObjects = new List<GameObject>();            // pool initializing
        for (int i = 0; i < pooledTowersAmount; i++)
        {
            GameObject obj = Instantiate(towers);
            obj.SetActive(false);
            pooledTowersObjects.Add(obj);

        }

        activePrefabs = new List<GameObject>();
        GameObject startPlaceObj = Instantiate(startPlace);
        SpawnPrefab();
        SpawnTowers();
        
        Destroy(startPlaceObj, timeToDestroy);

    }

    // Update is called once per frame
    void Update () {

        // spawnZ is where the next floor piece goes, and a new piece appears once the player is
        // within 19 units of it. Example: the first piece sits at 0 and sets spawnZ to 80, so the
        // second spawns once z passes 61.
        if(StartGame.Player.transform.position.z > (spawnZ - 19f))
        {
            SpawnPrefab();
            RowColors._counter++;
            DeletePrefab();
        }

        // Only one tower spawns per frame, so the row fills in 4-unit steps until towersSpawnZ is
        // at least 8 units past the player.
        if(StartGame.Player.transform.position.z > (towersSpawnZ - 8f))
        {
            SpawnTowers();
        }

    }

    void SpawnPrefab()
    {

        GameObject obj = Instantiate(prefab);
        PrefabIndex();
        obj.transform.SetParent(transform);
        obj.transform.position = Vector3.forward * spawnZ;
        spawnZ += prefabLength;

        activePrefabs.Add(obj);

    }

    void PrefabIndex()
    {

        // Cycles lastPrefabIndex through 1 to 28. At 28 it goes back to 0 and then to 1, and
        // RowColors._counter is zeroed at the same point.
        if(lastPrefabIndex >= 28)
        {
            lastPrefabIndex = 0;
            lastPrefabIndex++;
            RowColors._counter = 0;

        } else
        {
            lastPrefabIndex++;
        }

    }

    void DeletePrefab()
    {

        // Only the oldest piece leaves the list right away; the object itself lives on for
        // timeToDestroy seconds.
        Destroy(activePrefabs[0], timeToDestroy);
        activePrefabs.RemoveAt(0);

    }

    void SpawnTowers()
    {

        GameObject obj = GetPooledTowers();
        obj.SetActive(true);
        obj.transform.position = Vector3.forward * towersSpawnZ;

        // Reused towers are reinitialised through these calls, because Unity runs an object's own
        // Start only once.
        obj.GetComponentInChildren<TransformY>().SimulatedStartMethodOfTransformY();
        obj.GetComponentInChildren<RowColors>().SimulatedStartMethodOfRowColors();
        
        towersSpawnZ += 4f;

    }

    public GameObject GetPooledTowers()             // function return an innactive objcet.
    {
        for (int i = 0; i < pooledTowersObjects.Count; i++)
        {
            if (!pooledTowersObjects[i].activeInHierarchy)
            {
                return pooledTowersObjects[i];
            }
        }

        // No inactive tower was found, so the pool grows by one instead of failing. The new object
        // is returned inactive, and the caller activates it.
        GameObject obj = Instantiate(towers);
        obj.SetActive(false);
        pooledTowersObjects.Add(obj);
        return obj;
    }

}
