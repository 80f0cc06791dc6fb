/*
 * Holds the session score as item points plus level points, and a play counter stored in
 * PlayerPrefs. Me creates a host object on first access if no instance has run Awake.
 */
using UnityEngine;

public class DataPool :MonoBehaviour  {

    private static DataPool me;

    public static DataPool Me
    {
        get
        {
            if (me == null)
            {
                GameObject go = new GameObject("DataPool");
                me= go.AddComponent<DataPool>();
            }
            return me;
        }
    }

    public int itemScore = 0;
    public int levelScore = 0;

    public int Score
    {
        get {
            return itemScore + levelScore;
        }
    }

    public int GameCount
    {
        get {
            return PlayerPrefs.GetInt("gamecount", 0);
        }
        set {
            // Once the stored count exceeds 4, the setter shows an interstitial and resets the
            // count to 0, discarding the assigned value. For example, with 5 stored, setting 6
            // shows the ad.
            if (PlayerPrefs.GetInt("gamecount") > 4)
            {
                AdmobScript.instance.ShowAd();

                PlayerPrefs.SetInt("gamecount", 0);
            }
            else
            {
                PlayerPrefs.SetInt("gamecount", value);
            }

        }
    }

    

    public void Awake()
    {
        me = this;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
