// The scenes Unity would load from the game's scene files, which are not written here: Boot builds
// the boot scene and has main_level built afresh on each load. The example and the tests both start
// the game here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that the example and the tests drive, and keeps handles to them in static
/// fields; the main_level handles are replaced on each load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// UI_Prepare, UI_Clearing, UI_Win and UI_Fail, on the kept canvas.
    /// </summary>
    public static GameObject[] Screens;
    public static Text ScoreText;
    public static GameObject Digger, Rock, MovingRock, Goal;
    public static readonly List<Item> Items = new List<Item> ();
    public static LoopElement Pieces;

    public static void Boot ()
    {
        // Registered before anything loads. Host.Reset clears sceneLoaded, so Boot should run once
        // after each reset; a second call would build main_level twice per load.
        SceneManager.sceneLoaded += scene => {
            if (scene.name == "main_level") {
                MainLevel ();
            }
        };
        GameObject canvas = new GameObject ("Canvas");
        Screens = new[] { Child (canvas, "UI_Prepare", true), Child (canvas, "UI_Clearing", false),
            Child (canvas, "UI_Win", false), Child (canvas, "UI_Fail", false) };
        GameObject score = Child (canvas, "Score", true);
        // Score's object is already active, so Score wakes inside AddComponent, with the Text
        // already on the object.
        ScoreText = score.AddComponent<Text> ();
        score.AddComponent<Score> ();
        GameObject ads = new GameObject ("Admob");
        ads.AddComponent<AdmobScript> ();

        // As in a scene, the fields are set before the object wakes.
        GameObject boot = Inactive ("StartUp", "Untagged", new Vector3 ());
        StartUp startUp = boot.AddComponent<StartUp> ();
        startUp.UI_Prepare = Screens [0];
        startUp.UI_Clearing = Screens [1];
        startUp.UI_Win = Screens [2];
        startUp.UI_Fail = Screens [3];
        // Only these two roots go in dontDestoryList; a scene load destroys every root that is not
        // marked kept.
        startUp.dontDestoryList = new[] { canvas, ads };
        // StartUp wakes here with its fields in place; its Start waits for the first Host.Frame.
        boot.SetActive (true);
    }

    static void MainLevel ()
    {
        new GameObject ("StopManager").AddComponent<StopManager> ();
        Digger = Inactive ("Digger", "Player", new Vector3 ());
        Digger.AddComponent<Animator> ();
        Digger.AddComponent<Player> ();
        Digger.AddComponent<HideActor> ();
        Digger.AddComponent<Collider2D> ();
        Relay (Digger, "rock", "hit");
        Relay (Digger, "goal", "win");
        Digger.SetActive (true);

        GameObject cam = Inactive ("Main Camera", "MainCamera", new Vector3 (0, 0, -10));
        cam.AddComponent<Camera> ();
        Fllow follow = cam.AddComponent<Fllow> ();
        follow.target = Digger.transform;
        follow.x = follow.z = false;
        cam.SetActive (true);

        // Items outlives each load while the last load's objects are destroyed, so it is emptied
        // to hold only this load's three items, at y -5, -10 and -15.
        Items.Clear ();
        for (int i = 1; i <= 3; i++) {
            GameObject item = Inactive ("Item", "Untagged", new Vector3 (0, -5 * i, 0));
            Items.Add (item.AddComponent<Item> ());
            item.AddComponent<HideItem> ();
            Relay (item, "Player", "Pick");
            item.SetActive (true);
        }

        Rock = Inactive ("Rock", "rock", new Vector3 (2, -30, 0));
        Rock.AddComponent<Collider2D> ();
        Rock.SetActive (true);
        // MovingRock has the rock tag but no Collider2D, so a Touch with it as other would send a
        // null collider.
        MovingRock = Inactive ("MovingRock", "rock", new Vector3 (0, -20, 0));
        MovingRock.AddComponent<BeginMove> ();
        // Body is created active but under the still inactive MovingRock, so its Animator wakes
        // only when MovingRock is activated.
        Child (MovingRock, "Body", true).AddComponent<Animator> ();
        MovingRock.SetActive (true);
        Goal = Inactive ("Goal", "goal", new Vector3 (0, -100, 0));
        Goal.AddComponent<Collider2D> ();
        Goal.SetActive (true);

        GameObject pieces = Inactive ("Pieces", "Untagged", new Vector3 (0, -10, 0));
        Pieces = pieces.AddComponent<LoopElement> ();
        Pieces.PrefabName = "level";
        Pieces.AddIndex = true;
        Pieces.Tag = "level";
        pieces.SetActive (true);
    }

    /// <summary>
    /// What Unity's physics does when two objects touch: the relays on one get the other's collider.
    /// </summary>
    public static void Touch (GameObject relays, GameObject other)
    {
        // If no script on relays has OnTriggerEnter2D, or relays is inactive, nothing is called
        // and an error is logged.
        relays.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
    }

    static GameObject Inactive (string name, string tag, Vector3 position)
    {
        GameObject go = new GameObject (name) { tag = tag };
        // The object is active only while it has no components, so nothing wakes before it is
        // hidden; scripts added later wake on SetActive (true).
        go.SetActive (false);
        go.transform.position = position;
        return go;
    }

    static GameObject Child (GameObject parent, string name, bool shown)
    {
        GameObject child = new GameObject (name);
        // The parent setter keeps the world position, so the child stays at the origin. For
        // example, Body under MovingRock at (0, -20, 0) gets local (0, 20, 0) and from then on
        // moves with its parent.
        child.transform.parent = parent.transform;
        child.SetActive (shown);
        return child;
    }

    static void Relay (GameObject on, string tag, string messageName)
    {
        TriggerMessage2D relay = on.AddComponent<TriggerMessage2D> ();
        relay.tags = new[] { tag };
        relay.messageName = messageName;
    }
}
