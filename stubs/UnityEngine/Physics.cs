// Stand-in for Unity's Camera, colliders and ray casts. Nothing moves by physics and no contact is
// detected: the host sends OnTriggerEnter2D and the like itself. A ray hits each active Collider as
// the box of its object's position and scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main {
            get { return Host.objects.Where (o => o.activeInHierarchy && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
        }

        // Starts at the camera moved by the screen point, one unit a pixel, along its forward.
        public Ray ScreenPointToRay (Vector2 pos)
        {
            return new Ray (transform.position + new Vector3 (pos.x, pos.y, 0), transform.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray (Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll (Ray ray, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit> ();
            foreach (GameObject o in Host.objects.Where (o => o.activeInHierarchy)) {
                foreach (Collider collider in o.components.OfType<Collider> ()) {
                    if (Hits (ray, o.transform, maxDistance)) {
                        hits.Add (new RaycastHit { collider = collider });
                    }
                }
            }
            return hits.ToArray ();
        }

        // The slab test: the ray's span inside the box on each axis must overlap within reach.
        static bool Hits (Ray ray, Transform box, float maxDistance)
        {
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] center = { box.position.x, box.position.y, box.position.z };
            float[] half = { Math.Abs (box.localScale.x) / 2, Math.Abs (box.localScale.y) / 2, Math.Abs (box.localScale.z) / 2 };
            float near = 0, far = maxDistance;
            for (int axis = 0; axis < 3; axis++) {
                if (direction [axis] == 0) {
                    if (Math.Abs (origin [axis] - center [axis]) > half [axis]) {
                        return false;
                    }
                    continue;
                }
                float t1 = (center [axis] - half [axis] - origin [axis]) / direction [axis];
                float t2 = (center [axis] + half [axis] - origin [axis]) / direction [axis];
                near = Math.Max (near, Math.Min (t1, t2));
                far = Math.Min (far, Math.Max (t1, t2));
            }
            return near <= far;
        }
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public class Collision
    {
        public Collider collider;
    }
}
