/*
 * Holds a queue of GameObjects built from one or more prefabs. Get either reactivates a queued
 * object or, when the queue is empty, instantiates a new one. Each new instance gets a
 * PoolingGameObject that points back at this pool, and only AddGameObject puts objects into the
 * queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class Pooling
{
    private GameObject[] obj;
    private Queue<GameObject> list;
    private short spawnswitch = 0;

    public Pooling(GameObject obj, int countInit = 0)
    {
        this.obj = new GameObject[] { obj };
        list = new Queue<GameObject>();
        for (int i = 0; i < countInit; i++)
        {
            GameObject go = InstateateObject();
            go.SetActive(false);
        }
    }

    public Pooling(GameObject[] obj, int countInit = 0)
    {
        this.obj = obj;
        list = new Queue<GameObject>();
        for (int i = 0; i < countInit; i++)
        {
            GameObject go = InstateateObject();
            go.SetActive(false);
        }
    }

    private GameObject InstateateObject()
    {
        // The counter is incremented before indexing, so with three prefabs the first instance
        // uses index 1, then 2, then 0.
        spawnswitch++;
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(
            obj[spawnswitch % obj.Length],
            new Vector3(-1000, -1000, 0),
            Quaternion.identity);
        PoolingGameObject pgo = go.AddComponent<PoolingGameObject>();

        pgo.SetPooling(this);
        return go;
    }
		
    public GameObject Get()
    {
        if (list.Count == 0)
        {
            return InstateateObject();
        }
        else
        {
            GameObject go = list.Dequeue();
            go.SetActive(true);
            return go;
        }
    }

    public void AddGameObject(GameObject element)
    {
        list.Enqueue(element);
    }
}
