// Stand-in for Unity's AudioClip, AudioSource and Animator: nothing sounds or animates; what they
// were told stays readable.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        // Not Unity's: what PlayClipAtPoint last played.
        public static AudioClip lastClipAtPoint;
        public static Vector3 lastPoint;
        public static float lastVolume;

        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play ()
        {
            isPlaying = clip != null;
        }

        public void Stop ()
        {
            isPlaying = false;
        }

        public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1)
        {
            if (clip != null) {
                lastClipAtPoint = clip;
                lastPoint = position;
                lastVolume = volume;
            }
        }
    }

    public class Animator : Component
    {
        // Not Unity's: the last trigger set, and whether Stop was called.
        public string lastTrigger;
        public bool stopped;

        public void SetTrigger (string name)
        {
            lastTrigger = name;
        }

        public void Stop ()
        {
            stopped = true;
        }
    }
}
