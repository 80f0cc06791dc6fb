/*
 * Plays the clip at SoundPath at this object's position when an animation event calls SoundPlay.
 */
using UnityEngine;

public class AnimEventSoundPlay : MonoBehaviour
{
    public string SoundPath=string.Empty;

    private float soundTemp = 10;

    void Start ()
    {
    }

    public void SoundPlay ()
    {
        SoundManager.Me.Play (SoundPath, transform.position,soundTemp/10);
    }

    void Update ()
    {


    }
}
