/*
 * Shows and hides registered HideItem objects by their distance along z from an actor. Add files
 * each item under its z position truncated to an int and widens the MinPos to MaxPos range. While
 * an actor is set, Update runs Check at most once per CheckIntervalSeconds. Check activates items
 * within distance of the actor's z and deactivates all others. Clear empties every bucket but
 * keeps the keys and the range.
 */
using UnityEngine;

using System.Collections.Generic;

public class HideManager : MonoBehaviour {

    private static HideManager me;
    public static HideManager Me
    {
        get
        {
            if (me == null)//静态，只存在内存中的一个拷贝
            {
                GameObject go = new GameObject("HideManager");
                return go.AddComponent<HideManager>();
            }
            return me;
        }
    }

    public HideActor actor;


    void Awake() {
        me = this;
    }


    public int distance = 30;

    private int TempPos;

    private int TempActorPos;

    public float CheckIntervalSeconds = 0.1f;

    /// <summary>
    /// Starting at float.MinValue makes the first Update with an actor run Check at once.
    /// </summary>
    private float lastCheckTime = float.MinValue;

    public int MaxPos = int.MinValue;

    public int MinPos = int.MaxValue;

    public Dictionary<int,List<HideItem>>  data = new Dictionary<int, List<HideItem>>();

    public void Add(HideItem item)
    {
   	
        // The int cast truncates toward zero, so z values 2.7 and -0.4 fall in buckets 2 and 0.
        TempPos = (int)item.transform.position.z;

        if (data.ContainsKey(TempPos))
        {
            // An existing key may hold null, so a new list replaces it before the item is added.
            if (data[TempPos] ==null )
            {
                data[TempPos] = new List<HideItem>();
            }
        }
        else
        {
            data.Add(TempPos, new List<HideItem>());
        }

        data[TempPos].Add(item);

        if (TempPos > MaxPos) {
            MaxPos = TempPos;
        }
        if (TempPos < MinPos) {
            MinPos = TempPos;
        }
    }

    public void Clear()
    {
        foreach (var item in data)
        {
            item.Value.Clear();
        }
    }

    public void Update()
    {
        if (actor != null)
        {
            if (Time.time > lastCheckTime + CheckIntervalSeconds)
            {
                lastCheckTime = Time.time;

                Check();
            }
        }



    }

    public void Check()
    {        
        TempActorPos = (int)actor.transform.position.z;

        // Every integer z from MinPos to MaxPos inclusive is scanned, including keys with no
        // items. With nothing added, MinPos is above MaxPos and the loop does not run.
        for (int f = MinPos; f < MaxPos+1; f++)
        {
            // Both bounds are exclusive: with actor z 10 and distance 30, buckets -19 through 39
            // are shown.
            if (f < TempActorPos+distance && f > TempActorPos - distance)  //如果是在周围30范围内
            {
                if (data.ContainsKey(f))  //如果有一组数据
                {
                    for (int i = 0; i < data[f].Count; i++)
                    {                        
                        if (data[f][i].gameObject.activeInHierarchy == false)//如果是不活跃的
                        {
                            data[f][i].gameObject.SetActive(true);   //显示
                        }
                    }
                }                                
            }                       
            else
            {
                if (data.ContainsKey(f))
                {
                    for (int i = 0; i < data[f].Count; i++)
                    {                        
                        if (data[f][i].gameObject.activeInHierarchy == true)                        
                        {
                            data[f][i].gameObject.SetActive(false);
                        }
                    }
                } 
            }
        }
    }    
}
