/*
 * Keeps one list of inactive objects per prefab in objectPrefabs, matched by GameObject name.
 * Start pre-creates each prefab's copies and parks them through PoolObject, which deactivates an
 * object and parents it under a container. The GetObjectForType overloads find the first prefab
 * with the requested name, take the front pooled object, detach, optionally place, and activate
 * it; if that list is empty they instantiate a fresh copy or return null. Start must run before
 * any get or return, since it creates pooledObjects and the container.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake; the last ObjectPool to wake becomes the shared instance.
    /// </summary>
    public static ObjectPool instance;

    public GameObject[] objectPrefabs;

    public List<GameObject>[] pooledObjects;

    public int[] amountToBuffer;
    public int defaultBufferAmount = 3;

    protected GameObject containerObject;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        containerObject = new GameObject("ObjectPool");
        pooledObjects = new List<GameObject>[objectPrefabs.Length];
        int i = 0;
        foreach(GameObject prefab in objectPrefabs)
        {
            pooledObjects[i] = new List<GameObject>();
            int bufferAmount;

            // Counts come from amountToBuffer by index, with defaultBufferAmount past its end: 4
            // prefabs with amountToBuffer {10, 2} get 10, 2, 3 and 3 copies.
            if (i < amountToBuffer.Length)
                bufferAmount = amountToBuffer[i];
            else
                bufferAmount = defaultBufferAmount;

            for (int j = 0; j < bufferAmount; j++)
            {
                GameObject newObj = Instantiate(prefab);
                // Instantiate adds a suffix to clone names, so the name is reset to the prefab's;
                // lookup and PoolObject both match on this exact name.
                newObj.name = prefab.name;
                PoolObject(newObj);
            }

            i++;
        }
    }

    public GameObject GetObjectForType(string objectType, bool onlyPooled)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];
			if (prefab.name == objectType)
            {
                if (pooledObjects [i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects [i] [0];

                    // Taking index 0 hands out the oldest pooled object first.
                    pooledObjects [i].RemoveAt (0);

                    pooledObject.transform.parent = null;
                    pooledObject.SetActive (true);

                    return pooledObject;
                }
                else if ( !onlyPooled)
                {
                    GameObject newObj = Instantiate(objectPrefabs[i]);
                    newObj.name = prefab.name;
                    return newObj;
                }
                // Only the first prefab with the name is used; if its list is empty and onlyPooled
                // is true, the search stops and null is returned.
                break;
			}
		}
		return null;
	}
    public GameObject GetObjectForType(string objectType, bool onlyPooled, Vector3 pos)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];
            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];

                    pooledObjects[i].RemoveAt(0);

                    pooledObject.transform.parent = null;
                    pooledObject.transform.position = pos;
                    pooledObject.SetActive(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    // The new copy is not moved to pos; it keeps the prefab's own transform.
                    GameObject newObj = Instantiate(objectPrefabs[i]);
                    newObj.name = prefab.name;
                    return newObj;
                }
                break;
            }
        }
        return null;
    }

    public GameObject GetObjectForType(string objectType, bool onlyPooled, Transform pos)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];
            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];

                    pooledObjects[i].RemoveAt(0);

                    pooledObject.transform.parent = null;
                    pooledObject.transform.position = pos.position;
                    pooledObject.transform.rotation = pos.rotation;
                    pooledObject.SetActive(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    GameObject newObj = Instantiate(objectPrefabs[i]);
                    newObj.name = prefab.name;
                    return newObj;
                }
                break;
            }
        }
        return null;
    }
    public void PoolObject(GameObject obj)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            // An object whose name matches no prefab is left as it is, neither deactivated nor
            // stored.
            if (objectPrefabs[i].name == obj.name)
            {
                obj.SetActive(false);
                obj.transform.parent = containerObject.transform;
                pooledObjects[i].Add(obj);
                return;
            }
        }
    }
}
