using UnityEngine;

public class Item : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 捡起来加分
    /// </summary>
    public void Pick()
    {
        gameObject.SetActive(false);
        // Each pick adds 10 to itemScore.
        DataPool.Me.itemScore+= 10;
    }
}
