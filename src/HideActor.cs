using UnityEngine;

public class HideActor : MonoBehaviour
{

    // Use this for initialization
    void Awake ()
    {
        // Registers itself as the one actor; a later Awake replaces it.
        HideManager.Me.actor = this;
    }
	
  
}
