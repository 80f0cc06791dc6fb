using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RelayTests : World
{
    /// <summary>
    /// Takes the relayed message and what came with it.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public List<object> got = new List<object> ();

        void Got (object other)
        {
            got.Add (other);
        }
    }

    static T Tagged<T> (string tag) where T : Component
    {
        return new GameObject (tag) { tag = tag }.AddComponent<T> ();
    }

    [Fact]
    public void CollisionMessage3DRelaysAListedTagUpwards ()
    {
        Receiver receiver = new GameObject ("Digger").AddComponent<Receiver> ();
        GameObject body = new GameObject ("Body");
        body.transform.parent = receiver.transform;
        CollisionMessage3D relay = body.AddComponent<CollisionMessage3D> ();
        relay.type = CollisionMessage3D.E_CollisionType.enter;
        relay.tags = new[] { "rock" };
        relay.messageName = "Got";
        Collider rock = Tagged<Collider> ("rock");

        body.SendMessage ("OnCollisionEnter", new Collision { collider = rock });
        body.SendMessage ("OnCollisionEnter", new Collision { collider = Tagged<Collider> ("item") });
        Assert.Equal (new object[] { rock }, receiver.got);
    }
}
