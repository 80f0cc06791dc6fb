using UnityEngine;

public class AnimEventSoundPlay : MonoBehaviour
{
    public string SoundPath=string.Empty;

    private float distanceTemp = 0;
    private float soundTemp = 0;

    void Start ()
    {
    }

    public void SoundPlay ()
    {
        // soundTemp is never changed here, so this always plays at volume 0.
        SoundManager.Me.Play (SoundPath, transform.position,soundTemp/10);
    }

    void Update ()
    {


    }
}
