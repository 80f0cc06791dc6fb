using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GUtilTests : World
{
    [Fact]
    public void InstancesPrefabsAndBehavioursWhereTheyAreAsked ()
    {
        Assert.Equal (2, GUtil.InstancePrefab ("level0", new Vector3 (1, 2, 3)).transform.position.y);
        // With no position given, the instance goes to a point whose x, y and z are equal and lie
        // between 5005 and 5099.
        Vector3 far = GUtil.InstancePrefab ("level0").transform.position;
        Assert.InRange (far.x, 5005, 5099);
        Assert.True (far.x == far.y && far.y == far.z);
        // A name with no prefab gives null rather than throwing.
        Assert.Null (GUtil.InstancePrefab ("missing", new Vector3 ()));

        Transform parent = new GameObject ("Parent").transform;
        parent.position = new Vector3 (10, 0, 0);
        Item piece = GUtil.InstancePrefab<Item> ("level1", "Piece", parent, new Vector3 (1, 0, 0));
        // x is 1 although the parent stands at x 10, so the position given is a world position,
        // not one relative to the parent.
        Assert.True (piece.name == "Piece" && piece.transform.parent == parent && piece.transform.position.x == 1);
        Item made = GUtil.InstanceBehaviour<Item> ("Made", parent, new Vector3 (1, 0, 0));
        Assert.True (made.transform.parent == parent && made.transform.position.x == 1);
        // With no position given, the object is still put under the parent.
        Assert.True (GUtil.InstanceBehaviour<Item> ("Child", parent).transform.parent == parent);
        Assert.Equal ("Alone", GUtil.InstanceBehaviour<Item> ("Alone").name);

        Assert.Same (made, GUtil.GetSingletonComponent<Item> (made.gameObject));
        // Parent has no Item, so the lookup adds one rather than giving null.
        Assert.True (GUtil.GetSingletonComponent<Item> (parent.gameObject) != null);
        GUtil.AddNoRepeatComponent<Item> (made.gameObject);
        GUtil.AddNoRepeatComponent<HideItem> (made.gameObject);
        // The components are Item and HideItem, so the repeated Item was not added.
        Assert.Equal (2, made.gameObject.components.Count);

        // The distance between 1 and -2 is their absolute difference, 3.
        Assert.Equal (3, GUtil.Distance (1, -2));
        // Normalized gives the sign: 4 gives 1, -4 gives -1, and 0 stays 0.
        Assert.Equal (new float[] { 1, -1, 0 }, new float[] { 4, -4, 0 }.Select (GUtil.Normalized));
    }

    [Fact]
    public void TimeStringsRoundTripAndSkipZeroParts ()
    {
        DateTime now = DateTime.Now;
        DateTime back = GUtil.GetTimeFromBinaryString (GUtil.GetTimeBinaryString (now));
        // The round trip keeps the exact value and the Local kind.
        Assert.True (back == now && back.Kind == DateTimeKind.Local);
        // The input is in milliseconds: 61000 is 1 minute 1 second.
        Assert.Equal ("1分1秒", GUtil.ConvertTimeToString (61000));
        // 999 ms holds no whole second, and zero parts are left out, which leaves an empty string.
        Assert.Equal ("", GUtil.ConvertTimeToString (999));
    }

    [Fact]
    public void ChildrenComeDepthFirst ()
    {
        Transform root = new GameObject ("Root").transform;
        Transform Child (string name, Transform parent)
        {
            Transform child = new GameObject (name).transform;
            child.parent = parent;
            return child;
        }
        Transform a = Child ("A", root);
        Transform deep = Child ("X", a);
        Child ("A2", a);
        Child ("X", root);

        List<GameObject> all = new List<GameObject> ();
        GUtil.GetAllChildRecursive (root, all);
        // Depth first: A, then A's children X and A2, then root's own X.
        Assert.Equal (new[] { "A", "X", "A2", "X" }, all.Select (o => o.name));
        // GetAllChild lists only the direct children.
        Assert.Equal (new[] { "A", "X" }, GUtil.GetAllChild (root).Select (o => o.name));
        // Of the two objects named X, the one under A is found first, as in the depth-first order.
        Assert.Same (deep.gameObject, GUtil.FindGameObjectInChildren ("X", root));
        Assert.Null (GUtil.FindGameObjectInChildren ("Y", root));
    }

    [Fact]
    public void RotatesAboutTheYAxis ()
    {
        // The arguments are x, z and an angle in degrees; (1, 0) turned by 90 ends at x 0 and z
        // -1.
        Vector3 turned = GUtil.pointYaxisRotate (1, 0, 90);
        Assert.Equal (0, turned.x, 5);
        Assert.Equal (-1, turned.z, 5);
    }

    [Fact]
    public void RayCastsFindTheComponentUnderTheScreenPoint ()
    {
        Camera cam = new GameObject ("Main Camera").AddComponent<Camera> ();
        cam.transform.position = new Vector3 (0, 0, -10);
        Item Box (float z)
        {
            GameObject box = new GameObject ("Box");
            box.transform.position = new Vector3 (2, 3, z);
            box.AddComponent<Collider> ();
            return box.AddComponent<Item> ();
        }
        Item near = Box (0), behind = Box (5);

        Item found = GUtil.GetRayCast<Item> (new Vector2 { x = 2, y = 3 }, out RaycastHit hit, cam);
        // Both boxes lie under the point, and the one at z 0, nearer the camera at z -10, is the
        // one returned.
        Assert.Same (near, found);
        Assert.Same (near.gameObject, hit.collider.gameObject);
        Assert.Null (GUtil.GetRayCast<Item> (new Vector2 { x = 8, y = 8 }, out hit, cam));
        // On a miss, the method returns null and the hit's collider is null too.
        Assert.Null (hit.collider);
        Ray ray = cam.ScreenPointToRay (new Vector2 { x = 2, y = 3 });
        // All the boxes along the ray come back nearest first.
        Assert.Equal (new[] { near, behind }, GUtil.GetRayCastAll<Item> (ray));
    }
}
