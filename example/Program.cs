// The start: the host's part of the game on the stand-ins. It builds the boot scene, runs the
// first frames, then reads commands from standard input, one a line, until quit or the end, and
// after each prints one line read from the game's objects.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Usage = "usage: hold N | wait N | pick | hit | win | piece | restart | quit";

    public static void Main ()
    {
        Scenes.Boot ();
        Frames (2); // StartUp starts, then main_level loads
        string line;
        while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
            Console.WriteLine (Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) ? Status () : Usage);
        }
    }

    /// <summary>
    /// Says whether the command was known; an unknown one changes nothing.
    /// </summary>
    static bool Run (string[] words)
    {
        if (words.Length == 2 && (words [0] == "hold" || words [0] == "wait")) {
            if (!int.TryParse (words [1], out int count) || count < 0) {
                return false;
            }
            Host.Hold (words [0] == "hold");
            Frames (count);
            Host.Hold (false);
            return true;
        }
        switch (words.Length == 1 ? words [0] : null) {
        case "pick":
            Item item = Scenes.Items.FirstOrDefault (i => i.gameObject.activeInHierarchy);
            if (item != null) {
                Scenes.Touch (item.gameObject, Scenes.Digger);
            }
            break;
        case "hit":
            Scenes.Touch (Scenes.Digger, Scenes.Rock);
            break;
        case "win":
            Scenes.Touch (Scenes.Digger, Scenes.Goal);
            break;
        case "piece":
            Scenes.Pieces.Create ();
            break;
        case "restart":
            StartUp.Me.Restart ();
            break;
        default:
            return false;
        }
        Frames (1); // the frame in which it happens
        return true;
    }

    static string Status ()
    {
        Vector3 digger = Scenes.Digger.transform.position;
        string screens = string.Join (",", Scenes.Screens.Where (s => s.activeInHierarchy).Select (s => s.name));
        admob.Admob ads = admob.Admob.Instance ();
        return string.Format (CultureInfo.InvariantCulture,
            "digger {0:0.00} {1:0.00} | score {2} | begun {3} | screens {4} | banner {5} | games {6} | interstitials {7} | moving rock {8:0.00}",
            digger.x, digger.y, Scenes.ScoreText.text, StartUp.Me.IsBegin, screens == "" ? "none" : screens,
            ads.banners.Contains ("defaultBanner"), PlayerPrefs.GetInt ("gamecount"), ads.interstitialsShown, Scenes.MovingRock.transform.position.x);
    }

    static void Frames (int count)
    {
        for (int i = 0; i < count; i++) {
            Host.Frame ();
        }
    }
}
