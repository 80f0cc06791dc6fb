/*
 * Static helpers for time strings, child lookup, prefab and component creation, raycasts and a
 * Y-axis rotation. The methods are independent except the InstancePrefab overloads, which all
 * funnel into the Resources.Load path and return null when loading fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ����
/// </summary>
public class GUtil
{

    /// <summary>
    /// Reverses GetTimeBinaryString by parsing the long written by ToBinary back into a DateTime;
    /// long.Parse throws on non-numeric text.
    /// </summary>
    public static DateTime GetTimeFromBinaryString (string str)
    {
        return DateTime.FromBinary (long.Parse (str));
    }

    /// <summary>
    /// ��ȡʱ��Ķ����Ʊ���
    /// </summary>
    public static string GetTimeBinaryString (DateTime dt)
    {
        return dt.ToBinary ().ToString ();
    }


    /// <summary>
    /// distance
    /// </summary>

    public static float Distance (float a, float b)
    {
        return Mathf.Abs (a - b);
    }

    /// <summary>
    /// ��ȡ����
    /// </summary>
    public static float Normalized (float a)
    {
        // Returns the sign of a as 1, -1 or 0, which Fllow multiplies by its speed to pick a
        // direction.
        if (a > 0) {
            return 1;
        } else if (a < 0) {
            return -1;
        } else {
            return 0;
        }
    }

    /// <summary>
    /// ��������Ӷ���
    /// </summary>
    public static List<GameObject> GetAllChild (Transform trans)
    {
        List<GameObject> list = new List<GameObject> ();
        // Direct children only; grandchildren are not included.
        foreach (Transform child in trans) {
            list.Add (child.gameObject);
        }
        return list;
    }

    /// <summary>
    /// Appends descendants depth-first in pre-order into the caller's list, so each child is
    /// followed by its own subtree before its next sibling.
    /// </summary>
    public static void GetAllChildRecursive (Transform trans, List<GameObject> list)
    {
        foreach (Transform child in trans) {
            list.Add (child.gameObject);
            if (child.childCount != 0) {
                GetAllChildRecursive (child, list);
            }
        }
    }

    /// <summary>
    /// �����Ӷ������ֲ��ҽڵ�
    /// </summary>
    /// <returns>The game object in children.</returns>
    /// <param name="gameObjectName">Game object name.</param>
    /// <param name="trans">Trans.</param>
    public static GameObject FindGameObjectInChildren (string gameObjectName, Transform trans)
    {
        // trans itself is never compared, only its descendants, searched depth-first, so a match
        // deep in the first branch wins over a shallower one in a later branch.
        if (trans == null) {
            return null;
        }
        foreach (Transform child in trans) {
            if (child.name == gameObjectName) {
                return child.gameObject;
            }
            GameObject go = FindGameObjectInChildren (gameObjectName, child);
            if (go != null) {
                return go;
            }
        }
        return null;
    }
    /// <param name="path">·��</param>
    public static GameObject InstancePrefab (string path, Vector3 pos, Quaternion rot)
    {
        // The as cast yields null when nothing is found at path or the asset is not a GameObject,
        // and null is then returned.
        GameObject prefab = Resources.Load (path) as GameObject;
        if (prefab != null) {
            return GameObject.Instantiate (prefab, pos, rot);
        }
        return null;
    }

    public static GameObject InstancePrefab (string path, Vector3 pos)
    {
        return InstancePrefab (path, pos, Quaternion.identity);
    }


    public static GameObject InstancePrefab (string path)
    {
        // Range with ints excludes the upper bound, so r is 5 to 99 and the object lands between
        // (5005,5005,5005) and (5099,5099,5099), equal on all axes.
        int r = UnityEngine.Random.Range (5, 100);
        return InstancePrefab (path, new Vector3 (5000 + r, 5000 + r, 5000 + r), Quaternion.identity);
    }

    public static T GetRayCast<T> (Vector2 ScreenPos, out RaycastHit hitInfo, Camera cam, float dis = 1000) where T:MonoBehaviour
    {
        T t = null;
        hitInfo = new RaycastHit ();
        Ray r = cam.ScreenPointToRay (ScreenPos);
        // RaycastAll results are not sorted by distance, so the first hit with a T is not
        // necessarily the nearest; with no match, hitInfo stays default and null is returned.
        RaycastHit[] hits = Physics.RaycastAll (r, dis);
        foreach (RaycastHit hit in hits) {
            t = hit.collider.gameObject.GetComponent<T> ();
            if (t != null)
            {	
                hitInfo = hit;
                break;
            }
        }
        return t;
    }


    public static T[] GetRayCastAll<T> (Ray ray, float dis = 100000) where T:MonoBehaviour
    {
        List<T> list = new List<T> ();
        RaycastHit[] hits = Physics.RaycastAll (ray, dis);
        foreach (RaycastHit hit in hits) {
            T t = hit.collider.gameObject.GetComponent<T> ();
            if (t != null) {
                list.Add (t);
            }
        }
        return list.ToArray ();
    }

    public static T InstancePrefab<T> (string path, string name, Transform parent, Vector3 position) where T:MonoBehaviour
    {
        Debug.Log (path);
        GameObject prefab = Resources.Load (path) as GameObject;
        if (prefab != null) {
            // AddComponent always adds a fresh T, even if the prefab already carries one.
            GameObject go = GameObject.Instantiate (prefab);
            go.transform.parent = parent;
            go.transform.position = position;
            go.name = name;
            return go.AddComponent<T> ();
        }
        Debug.Log ("null");
        return null;
    }

    public static T InstanceBehaviour<T> (string name) where T:MonoBehaviour
    {
        GameObject go = new GameObject (name);
        return go.AddComponent<T> ();
    }

    public static T InstanceBehaviour<T> (string name, Transform parent) where T:MonoBehaviour
    {
        GameObject go = new GameObject (name);
        go.transform.parent = parent;
        return go.AddComponent<T> ();
    }

    public static T InstanceBehaviour<T> (string name, Transform parent, Vector3 position) where T:MonoBehaviour
    {
        GameObject go = new GameObject (name);
        // Setting parent after position keeps the world position, so position is in world space.
        go.transform.position = position;
        go.transform.parent = parent;
        return go.AddComponent<T> ();
    }


    /// <summary>
    /// Returns the existing T on go, adding one only if none is present.
    /// </summary>
    public static T GetSingletonComponent<T> (GameObject go) where T:Component
    {
        T component = go.GetComponent<T> ();
        if (component == null) {
            component = go.AddComponent<T> ();
        }
        return component;
    }


    /// <summary>
    /// Rotates the point (x, z) about the Y axis by angle degrees and drops height; for angle 90,
    /// (1, 0) becomes (0, 0, -1).
    /// </summary>
    public static Vector3 pointYaxisRotate (float x, float z, float angle)
    {
        float radian = Mathf.Deg2Rad * angle;
        float cos = Mathf.Cos (radian);
        float sin = Mathf.Sin (radian);
        float _x = x * cos + z * sin;
        float _z = z * cos - x * sin;
        return new Vector3 (_x, 0, _z);
    }

    public static string ConvertTimeToString (long time)
    {
        string _str = string.Empty;
        // Input is in milliseconds.
        TimeSpan _timespan = new TimeSpan (time * TimeSpan.TicksPerMillisecond);
        // Zero parts are skipped and milliseconds are dropped, so 3,661,000 ms gives 1时1分1秒 and
        // anything under 1000 ms gives an empty string.
        if (_timespan.Days != 0) {
            _str += _timespan.Days + "天";
        }
        if (_timespan.Hours != 0) {
            _str += _timespan.Hours + "时";
        }
        if (_timespan.Minutes != 0) {
            _str += _timespan.Minutes + "分";
        }
        if (_timespan.Seconds != 0) {
            _str += _timespan.Seconds + "秒";
        }
        return _str;
    }

    /// <summary>
    /// 重复添加检查
    /// </summary>
    public static void AddNoRepeatComponent<T> (GameObject gameObject) where T:MonoBehaviour
    {
        if (gameObject.GetComponent<T> () == null) {
            gameObject.AddComponent<T> ();
        }
    }

}
