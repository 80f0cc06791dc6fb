/*
 * Checks that HideManager shows each HideItem only when it lies strictly within range of the
 * HideActor, that it checks on a 0.1 s cycle, and that after Clear it changes nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HideTests : World
{
    [Fact]
    public void ShowsOnlyGroupsStrictlyWithinDistanceEveryInterval ()
    {
        HideActor actor = new GameObject ("Digger").AddComponent<HideActor> ();
        actor.transform.position = new Vector3 (0, 0, 100);
        // With the actor at z 100, the items at 71 and 129.5 are shown, while those at 70 and 130,
        // each exactly 30 away, are not; the limit is strict.
        GameObject[] items = new[] { 70, 71, 129.5f, 130 }.Select (z => {
            GameObject item = new GameObject ("Item");
            item.transform.position = new Vector3 (0, 0, z);
            item.AddComponent<HideItem> ();
            return item;
        }).ToArray ();
        bool[] Shown () => items.Select (item => item.activeInHierarchy).ToArray ();

        Frames (1); // the items register, then the first check
        Assert.Equal (new[] { false, true, true, false }, Shown ());

        actor.transform.position = new Vector3 (0, 0, 50);
        Frames (1);
        Assert.Equal (new[] { false, true, true, false }, Shown ()); // within the 0.1 s interval
        Frames (6);
        // Six more frames pass 0.1 s. At z 50, the items at 70 and 71 lie within 30, and the one
        // at 129.5 is 79.5 away.
        Assert.Equal (new[] { true, true, false, false }, Shown ());

        HideManager.Me.Clear ();
        actor.transform.position = new Vector3 (0, 0, 100);
        Frames (10);
        // After Clear, no item is checked, so moving the actor back changes nothing.
        Assert.Equal (new[] { true, true, false, false }, Shown ());
    }
}
