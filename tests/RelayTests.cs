/*
 * Checks the relay components, which pass a collision or trigger callback on as a named message
 * carrying the other collider, and SendMessage, which sends its message when a frame runs.
 * Receiver records what arrives, and Tagged makes tagged colliders to touch. The second test
 * builds each relay type through reflection to check which contact it answers and how often.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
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

        /// <summary>
        /// Reached by name, as the relays' messageName.
        /// </summary>
        void Got (object other)
        {
            got.Add (other);
        }

        /// <summary>
        /// Reached by the SendMessage component's message.
        /// </summary>
        void Ping ()
        {
            got.Add ("ping");
        }
    }

    static T Tagged<T> (string tag) where T : Component
    {
        // The object is named after its tag, and the tag is the one the relays check.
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

        // The callback reaches the relay on the child, and the message goes up to the Receiver on
        // the parent.
        body.SendMessage ("OnCollisionEnter", new Collision { collider = rock });
        body.SendMessage ("OnCollisionEnter", new Collision { collider = Tagged<Collider> ("item") });
        // The receiver gets the rock's collider, not the Collision, and nothing for item, which is
        // not listed.
        Assert.Equal (new object[] { rock }, receiver.got);

        receiver.gameObject.AddComponent<SendMessage> ().message = "Ping";
        Frames (1);
        // The SendMessage component sends Ping once a frame runs.
        Assert.Equal (new object[] { rock, "ping" }, receiver.got);
    }

    [Fact]
    public void EnterSendsOnceWhileStayAndExitSendOncePerMatchingTag ()
    {
        Collider2D rock2D = Tagged<Collider2D> ("rock");
        Collider rock = Tagged<Collider> ("rock");
        // The callback patterns take Enter, Stay or Exit; the collision rows carry the collider
        // inside a Collision or Collision2D.
        var relays = new (Type relay, string callback, object contact)[] {
            (typeof(TriggerMessage2D), "OnTrigger{0}2D", rock2D),
            (typeof(TriggerMessage3D), "OnTrigger{0}", rock),
            (typeof(CollisionMessage2D), "OnCollision{0}2D", new Collision2D { collider = rock2D }),
            (typeof(CollisionMessage3D), "OnCollision{0}", new Collision { collider = rock }),
        };
        string[] contacts = { "Enter", "Stay", "Exit" };
        foreach (var (relayType, callback, contact) in relays) {
            for (int type = 0; type < 3; type++) {
                GameObject go = new GameObject (relayType.Name);
                Receiver receiver = go.AddComponent<Receiver> ();
                // The relay type is known only at run time, so the generic AddComponent is called
                // through reflection.
                Component relay = (Component)typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (relayType).Invoke (go, null);
                FieldInfo typeField = relayType.GetField ("type");
                // 0, 1 and 2 are cast to each relay's own enum, which this test reads as enter,
                // stay and exit.
                typeField.SetValue (relay, Enum.ToObject (typeField.FieldType, type));
                // rock is listed twice, so a relay that sends for each matching entry sends two
                // messages.
                relayType.GetField ("tags").SetValue (relay, new[] { "rock", "item", "rock" });
                relayType.GetField ("messageName").SetValue (relay, "Got");

                foreach (string contactType in contacts) {
                    // Every relay gets all three callbacks, but it answers only the one its type
                    // names.
                    go.SendMessage (string.Format (callback, contactType), contact);
                }
                // Enter sends once for the first match, while stay and exit send once for each
                // listed rock.
                Assert.Equal (type == 0 ? 1 : 2, receiver.got.Count);
            }
        }
    }
}
