using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

    private Text txt;

    public void Awake()
    {
        // Expects a Text on this same GameObject.
        txt = gameObject.GetComponent<Text>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (txt == null) {
            Debug.Log(33);
            return;
        }

        // The Text is rewritten only when the total changes.
        if (txt.text != DataPool.Me.Score.ToString())
        {
            txt.text = DataPool.Me.Score.ToString();
        }
	}
}
