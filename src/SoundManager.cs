/*
 * Plays one-shot sounds and background music. Clips loaded by Resources path are cached, one-shots
 * play at a world point, and two AudioSources alternate as the current music track so ChangeBgm
 * can crossfade between them.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class SoundManager : MonoBehaviour
{
    static SoundManager me;

    public static SoundManager Me { 
        get {
            // A new GameObject with this component is returned when none exists; its Awake stores
            // it in me.
            if (me == null) {
                GameObject go = new GameObject ("SoundManager");
                return go.AddComponent<SoundManager> ();
            }
            return me;
        }
    }

    public AudioSource source1, source2, currentBgm;
    public AudioClip tempClip;

    Dictionary<string,AudioClip> Map = new Dictionary<string, AudioClip> ();
    List<AudioSource> playingSource = new List<AudioSource> ();
    List<AudioSource> waitingSource = new List<AudioSource> ();

    void Awake ()
    {
        source1 = gameObject.AddComponent<AudioSource> ();
        source2 = gameObject.AddComponent<AudioSource> ();
        currentBgm = source1;
        me = this;
        // Keeps the manager and its cache alive across scene loads.
        DontDestroyOnLoad (gameObject);
    }   

    public AudioClip Load (string path)
    {
        // A missing asset is cached as null too, so later calls return null without reloading.
        if (!Map.ContainsKey (path)) {
            Map.Add (path, Resources.Load (path) as AudioClip);
        }
        return Map [path];
    }


    public void Play (string path, Vector3 pos, float value)
    {
        // Null or empty paths are ignored, which lets AnimEventSoundPlay leave SoundPath blank.
        if (string.IsNullOrEmpty (path)) {
            return;
        }
        Debug.Log (path);
        AudioSource.PlayClipAtPoint (Load (path), pos, value);
    }

    public void Play (string path, Vector3 pos)
    {
        tempClip = Load (path);
        AudioSource.PlayClipAtPoint (tempClip, pos);    
    }



    public AudioSource GetSource ()
    {    
        AudioSource source;
        if (waitingSource.Count > 0) {
            source = waitingSource [0];
        } else {
            GameObject soundObj = new GameObject ("AudioSource");
            soundObj.transform.parent = transform;
            source = soundObj.AddComponent<AudioSource> ();
        }
        return source;
    }

    public void Clear ()
    {
        Map.Clear ();
    }

    public void OnDisable ()
    {
        // Disabling the object empties the clip cache, so later loads go back to Resources.
        Clear ();
    }

    public void LoadBgm (string path)
    {
        currentBgm.clip = Load (path);
    }

    public void PlayBgm (string path)
    {
        currentBgm.Stop ();
        currentBgm.volume = 1;
        currentBgm.loop = true;
        currentBgm.clip = Load (path);
        currentBgm.Play ();
    }

    AudioSource tempOtherBgm;
    AudioClip tempOtherClip;

    /// <summary>
    /// 渐变演奏
    /// </summary>
    /// <param name="path">Path.</param>
    public void ChangeBgm (string path)
    {
        // Whichever of source1 and source2 is not current becomes the incoming track.
        if (currentBgm == source1) {
            tempOtherBgm = source2;
        } else {
            tempOtherBgm = source1;
        }
        // The old track fades out over one second while the new one starts silent and fades in; if
        // the clip is null, the switch to the stopped source still happens.
        currentBgm.DOFade (0, 1f);
        tempOtherBgm.Stop ();
        tempOtherClip = Load (path);
        if (tempOtherClip != null) {
            tempOtherBgm.clip = tempOtherClip;
            tempOtherBgm.volume = 0;
            tempOtherBgm.Play ();
            tempOtherBgm.DOFade (1, 1f);
        }
        currentBgm = tempOtherBgm;
    }

    public void StopBgmFade (float time)
    {
        currentBgm.DOFade (0, time);
    }

    public void StopBgm ()
    {
        currentBgm.Stop ();
    }
}
