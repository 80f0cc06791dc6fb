using UnityEngine;

public class HideItem : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Registers in Start, after all Awakes, so HideManager is ready.
        HideManager.Me.Add (this);
    }
}
