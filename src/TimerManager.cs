/*
 * Runs delayed callbacks. Add stores a Timer with an absolute due time, and Update fires each due
 * timer once, passing its value; finished timers are reused by later Add calls instead of growing
 * the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Timer
{
    public object value;
    public float time;
    public TimerCallBack callback;
    public bool IsDone;

    public Timer (TimerCallBack callback, object value, float time)
    {
        this.time = time;
        this.value = value;
        this.callback = callback;
    }
}

public class TimerManager : MonoBehaviour
{
    static TimerManager me;

    public static TimerManager Me { get {
            if (me == null) {
                GameObject go = new GameObject ("TimerManager");
                me = go.AddComponent<TimerManager> ();
            }
            return TimerManager.me;
    }}

    List<Timer> timerList = new List<Timer> ();

    void Awake ()
    {
        me = this;
    }

    public void Add (TimerCallBack callback, object value, float time)
    {
        if (timerList.Count > 0) {
            for (int i = 0; i < timerList.Count; i++) {
                if (timerList [i].IsDone) {
                    timerList [i].IsDone = false;
                    // Due time is absolute: adding a 2-second timer when Time.time is 3 makes it
                    // fire on the first frame at or after 5.
                    timerList [i].time = time + Time.time;
                    timerList [i].value = value;
                    timerList [i].callback = callback;
                    return;
                }
            }
        }
        timerList.Add (new Timer (callback, value, time + Time.time));
    }

    void Update ()
    {
        for (int i = 0; i < timerList.Count; i++) {
            if (Time.time >= timerList [i].time && timerList [i].callback != null && !timerList [i].IsDone) {
                // Marked done before the call so it fires once, and so a callback that calls Add
                // can reuse this same slot.
                timerList [i].IsDone = true;
                timerList [i].callback (timerList [i].value);
            }
        }
    }
}
