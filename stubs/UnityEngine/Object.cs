// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// only the members the game's scripts call, behaving as Unity does as far as they can tell.
// Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return true; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator == (Object a, Object b)
        {
            bool aGone = a is null || !a.Alive, bGone = b is null || !b.Alive;
            return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
        }

        public static bool operator != (Object a, Object b)
        {
            return !(a == b);
        }

        public static void DontDestroyOnLoad (Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T Instantiate<T> (T original) where T : Object
        {
            return Instantiate (original, ((GameObject)(Object)original).transform.position, Quaternion.identity);
        }

        // Copies a GameObject with its components and children; the copies wake as they enter
        // the scene. Nothing rotates here, so rotation is not kept.
        public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here; a component throws InvalidCastException,
            // whereas Unity copies the component's object and returns the copied component.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = source.Copy (null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.activeSelf = false;
            copy.SetActive (source.activeSelf);
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component> ();
        internal bool activeSelf = true, inScene, destroyed, kept;
        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject (string name) : this (name, true)
        {
        }

        // An object outside the scene (a loaded prefab) neither wakes nor runs.
        internal GameObject (string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            if (inScene) {
                Host.objects.Add (this);
            }
        }

        internal override bool Alive { get { return !destroyed; } }

        public bool activeInHierarchy {
            get { return activeSelf && inScene && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T> () where T : Component
        {
            T component = (T)Activator.CreateInstance (typeof(T), true);
            component.gameObject = this;
            components.Add (component);
            if (activeInHierarchy) {
                component.Wake ();
            }
            return component;
        }

        public T GetComponent<T> ()
        {
            return components.OfType<T> ().FirstOrDefault ();
        }

        public T GetComponentInChildren<T> ()
        {
            T found = GetComponent<T> ();
            // Inactive children are searched too, unlike Unity, whose GetComponentInChildren skips
            // inactive objects by default.
            for (int i = 0; found == null && i < transform.children.Count; i++) {
                found = transform.children [i].gameObject.GetComponentInChildren<T> ();
            }
            return found;
        }

        public void SetActive (bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) {
                Changed (!was);
            }
        }

        // This object and its active children went active (they wake) or inactive in the hierarchy.
        void Changed (bool active)
        {
            foreach (Component component in components.ToArray ()) {
                if (active) {
                    // Activation only wakes the script. OnEnable is never sent here, while Unity
                    // calls it on each activation.
                    component.Wake ();
                } else if (component.awoken) {
                    Host.Send (component, "OnDisable");
                }
            }
            foreach (Transform child in transform.children.ToArray ()) {
                if (child.gameObject.activeSelf) {
                    child.gameObject.Changed (active);
                }
            }
        }

        /// <summary>
        /// No OnDestroy is sent to the scripts here, unlike Unity, which calls it on each script of
        /// a destroyed object.
        /// </summary>
        internal void Destroy ()
        {
            if (activeInHierarchy) {
                Changed (false);
            }
            Gone ();
        }

        void Gone ()
        {
            destroyed = true;
            inScene = false;
            Host.objects.Remove (this);
            foreach (Transform child in transform.children) {
                child.gameObject.Gone ();
            }
        }

        internal GameObject Copy (Transform parent)
        {
            GameObject copy = new GameObject (name) { activeSelf = activeSelf, tag = tag };
            copy.transform.parent = parent;
            copy.transform.local = transform.local;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components) {
                // Fields are copied shallowly, so a field that points into the original's
                // hierarchy still points there. Unity instead repoints such a field to the
                // matching part of the copy.
                copy.components.Add (component.CopyTo (copy));
            }
            foreach (Transform child in transform.children) {
                child.gameObject.Copy (copy.transform);
            }
            return copy;
        }

        public void SendMessage (string methodName, params object[] value)
        {
            if (!Receive (methodName, value)) {
                NoReceiver (methodName);
            }
        }

        public void SendMessageUpwards (string methodName, params object[] value)
        {
            bool received = false;
            for (Transform t = transform; t is not null; t = t.parent) {
                received |= t.gameObject.Receive (methodName, value);
            }
            if (!received) {
                NoReceiver (methodName);
            }
        }

        bool Receive (string methodName, object[] value)
        {
            bool received = false;
            if (activeInHierarchy) {
                foreach (Component component in components.ToArray ()) {
                    received |= Host.Send (component, methodName, value);
                }
            }
            return received;
        }

        void NoReceiver (string methodName)
        {
            Debug.LogError ("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool Alive { get { return gameObject.Alive; } }

        public T GetComponent<T> ()
        {
            return gameObject.GetComponent<T> ();
        }

        internal void Wake ()
        {
            if (!awoken) {
                awoken = true;
                Host.Send (this, "Awake");
            }
        }

        internal Component CopyTo (GameObject copy)
        {
            Component component = (Component)MemberwiseClone ();
            component.gameObject = copy;
            component.awoken = component.started = false;
            return component;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke (string methodName, float time)
        {
            Host.invokes.Add ((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform> ();
        internal Vector3 local;
        Transform parentTransform;
        public Vector3 localScale = new Vector3 (1, 1, 1);

        // Children move with their parent; nothing rotates or scales their positions.
        public Vector3 position {
            get { return parentTransform is null ? local : parentTransform.position + local; }
            set { local = parentTransform is null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                parentTransform?.children.Remove (this);
                parentTransform = value;
                parentTransform?.children.Add (this);
                position = world;
            }
        }

        public Vector3 forward { get { return new Vector3 (0, 0, 1); } }

        public int childCount { get { return children.Count; } }

        public IEnumerator GetEnumerator ()
        {
            return children.ToArray ().GetEnumerator ();
        }
    }
}
