/*
 * Owns run flow and UI panels. Awake keeps it and listed objects across scene loads, Start and
 * Restart reset scores, play bgm1 and load main_level asynchronously, and Begin marks the run
 * started on first input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartUp : MonoBehaviour
{

    static StartUp me;

    public static StartUp Me {
        get {
            // If no instance exists yet, an empty StartUpAuto object is created, with no UI fields
            // assigned.
            if (me == null) {
                GameObject go = new GameObject ("StartUpAuto");
                me = go.AddComponent<StartUp> ();
            }
            return me;
        }
    }


    public GameObject UI_Win;
    public GameObject UI_Fail;
    public GameObject UI_Clearing;
    public GameObject UI_Prepare;

    public bool IsBegin = false;
    public GameObject[] dontDestoryList;

    void Awake ()
    {
        // These objects stay alive when main_level is loaded.
        for (int i = 0; i < dontDestoryList.Length; i++) {
            DontDestroyOnLoad (dontDestoryList [i]);
        }
        DontDestroyOnLoad (gameObject);
        me = this;
    }


    void Start ()
    {
        Application.targetFrameRate = 60;
        DataPool.Me.itemScore = 0;
        DataPool.Me.levelScore = 0;
        SoundManager.Me.PlayBgm ("bgm1");
        SceneManager.LoadSceneAsync ("main_level");
    }

    /// <summary>
    /// Acts once per run: only Player.hit and Player.win set IsBegin back to false.
    /// </summary>
    public void Begin ()
    {
        if (!IsBegin) {
            IsBegin = true;
            UI_Prepare.SetActive (false);
            AdmobScript.instance.ShowBanner ();
        }
    }

    void Update ()
    {
    }


    public void Restart ()
    {
        DataPool.Me.itemScore = 0;
        DataPool.Me.levelScore = 0;
        StartUp.Me.UI_Clearing.SetActive (false);
        SoundManager.Me.PlayBgm ("bgm1");
        // The banner removed in Player.hit is shown again for the new run.
        AdmobScript.instance.ShowBanner ();
        SceneManager.LoadSceneAsync ("main_level");
    }
}
