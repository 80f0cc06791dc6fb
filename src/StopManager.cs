/*
 * Keeps the objects registered for stopping. On Stop, it sends a Stop message to each object and
 * its ancestors, then empties the list so each registration is stopped once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class StopManager : MonoBehaviour {
    public static StopManager me;

    public List<GameObject> list = new List<GameObject>();

    public static StopManager Me { get { return me; } }
    void Awake()
    {
        me = this;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Stop()
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].SendMessageUpwards("Stop");
        }

        list.Clear();
    }
}
