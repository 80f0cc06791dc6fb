/*
 * Spawns a prefab at its own position and then steps itself forward by length, so repeated Create
 * calls lay copies end to end. An optional numeric suffix picks among prefab variants.
 */
using UnityEngine;

public class LoopElement : MonoBehaviour
{
    public bool AddIndex = false;
    public bool RandomIndex = false;
    public int MinIndex = 0;


    public string PrefabName = string.Empty;

    public string Tag=string.Empty;
    /// <summary>
    /// 序号
    /// </summary>
    public int Index {
        // Reading Index advances lastIndex, so every read consumes a value; sequential mode with
        // MinIndex 0 and MaxIndex 1 yields 0, 1, 0, 1, and random mode includes MaxIndex because
        // Range's int upper bound is exclusive.
        get {
            int index = -1;
            if (!AddIndex) {
                return index;
            }            
            if (!RandomIndex) {            
                index = lastIndex + 1;           
                if (index > MaxIndex) {
                    index = MinIndex;
                }
            } else {
                index = UnityEngine.Random.Range (MinIndex, MaxIndex + 1);
            }
            lastIndex = index;
            return index;
        }
    }

    public int MaxIndex = 1;
    int lastIndex = -1;
    public float length = 10;

    public string GetIndexPost ()
    {
        string temp = string.Empty;
        if (AddIndex) {
            temp = Index.ToString ();
        }
        return temp;
    }

    void Awake ()
    {
        lastIndex = MinIndex - 1;
    }

    void Update ()
    {
      
    }

    public void Create ()
    {
        GameObject go = GUtil.InstancePrefab (PrefabName + GetIndexPost (), transform.position);
        go.name = PrefabName + "_loop";
        go.tag=Tag;
        transform.position = transform.position + transform.forward.normalized * length;
    }
}
