/*
 * Checks LoopElement, which builds its prefab with an index added to the name, places it where the
 * loop stands and then steps itself forward; its Index either steps and wraps or is drawn at
 * random. Spawner sets up the loop the same way for both tests, with the index added to the name
 * and a tag given.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoopElementTests : World
{
    static LoopElement Spawner (string prefabName)
    {
        LoopElement loop = new GameObject ("Pieces").AddComponent<LoopElement> ();
        loop.PrefabName = prefabName;
        loop.AddIndex = true;
        loop.Tag = "level";
        return loop;
    }

    [Fact]
    public void CreatePlacesThePrefabNamedAndTaggedThenStepsForward ()
    {
        LoopElement loop = Spawner ("level");
        loop.transform.position = new Vector3 (0, -10, 0);
        loop.Create (); // level0
        loop.Create (); // level1

        // Every piece built is named level_loop, whatever its index.
        GameObject[] pieces = Host.objects.Where (o => o.name == "level_loop").ToArray ();
        Assert.Equal (2, pieces.Length);
        Assert.All (pieces, piece => Assert.Equal ("level", piece.tag));
        // The first piece lands at z 0 and the loop then steps 10, so the second lands at 10 and
        // the loop ends at 20.
        Assert.Equal (new float[] { 0, 10 }, pieces.Select (piece => piece.transform.position.z));
        // y is taken from the loop's own -10.
        Assert.Equal (-10, pieces [1].transform.position.y);
        Assert.Equal (20, loop.transform.position.z);
    }

    [Fact]
    public void IndexWrapsInTurnOrFallsInTheRangeAndAMissingPrefabThrows ()
    {
        LoopElement loop = Spawner ("missing");
        // Each read of Index moves it on, and after 1 it wraps to 0.
        Assert.Equal (new[] { 0, 1, 0, 1 }, Enumerable.Range (0, 4).Select (_ => loop.Index));
        loop.RandomIndex = true;
        UnityEngine.Random.InitState (1);
        // The seed fixes the draws; 20 of them give both 0 and 1 and nothing else.
        Assert.Equal (new[] { 0, 1 }, Enumerable.Range (0, 20).Select (_ => loop.Index).Distinct ().OrderBy (i => i));

        // With no prefab called missing, Create ends in a NullReferenceException rather than
        // returning quietly.
        Assert.Throws<NullReferenceException> (() => loop.Create ());
    }
}
