// Stand-in of the Unity engine (not Unity's code): 2D bodies and box colliders, no solver.
// A body moves by its velocity each frame; a collider's box is its transform's position and scale.
using System;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None, FreezeAll }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    /// <summary>Filled by the host when two objects meet.</summary>
    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest box the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            RaycastHit2D hit = new RaycastHit2D { distance = distance };
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                Transform box = collider.transform;
                float near = 0f, far = hit.distance;
                if (collider.enabled
                    && Slab(origin.x, direction.x, box.position.x, box.localScale.x, ref near, ref far)
                    && Slab(origin.y, direction.y, box.position.y, box.localScale.y, ref near, ref far))
                {
                    hit = new RaycastHit2D { collider = collider, distance = near };
                }
            }
            return hit;
        }

        // Narrows [near, far] to the part of the ray inside the box along one axis.
        private static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far)
        {
            float low = center - Math.Abs(size) / 2f, high = center + Math.Abs(size) / 2f;
            if (direction == 0f)
            {
                return origin >= low && origin <= high;
            }
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
