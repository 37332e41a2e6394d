// Stands in for the Unity engine, which can't run here: 2D bodies and colliders. Nothing is moved
// or pulled down here; the host places objects and delivers contact messages with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;

        // Mass 1: the force is the change of velocity.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // The mode is ignored, so Force acts like Impulse with no deltaTime factor, unlike
            // Unity, which scales a Force by the step time and divides by mass.
            velocity += force;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 half => Vector2.zero;
        internal Vector2 min => (Vector2)transform.position + offset - half;
        internal Vector2 max => (Vector2)transform.position + offset + half;

        public bool IsTouchingLayers(int layerMask)
        {
            // Overlap is tested on demand from the bounds, with a circle taken as its enclosing
            // square and shared edges counted as touching, unlike Unity, which reports the
            // contacts of the last physics step.
            return enabled && Physics2D.Colliders(layerMask).Any(c => c.gameObject != gameObject
                && c.min.x <= max.x && min.x <= c.max.x && c.min.y <= max.y && min.y <= c.max.y);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 half => size / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 half => new Vector2(radius, radius);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public static class Physics2D
    {
        internal static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            return Host.Live().Where(g => (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);
        }

        // The nearest collider that the segment from origin, distance long, crosses or starts in.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D nearest = default(RaycastHit2D);
            foreach (Collider2D collider in Colliders(layerMask))
            {
                float enter = 0;
                float leave = distance;
                float[] from = { origin.x, origin.y };
                float[] step = { direction.x, direction.y };
                float[] low = { collider.min.x, collider.min.y };
                float[] high = { collider.max.x, collider.max.y };
                for (int axis = 0; axis < 2; axis++)
                {
                    if (step[axis] == 0)
                    {
                        leave = from[axis] < low[axis] || from[axis] > high[axis] ? -1 : leave;
                        continue;
                    }
                    float a = (low[axis] - from[axis]) / step[axis];
                    float b = (high[axis] - from[axis]) / step[axis];
                    enter = Math.Max(enter, Math.Min(a, b));
                    leave = Math.Min(leave, Math.Max(a, b));
                }
                // Only the entry distance is kept: no point or normal is set, unlike Unity's hit.
                if (enter <= leave && (!nearest || enter < nearest.distance))
                {
                    nearest = new RaycastHit2D { collider = collider, distance = enter };
                }
            }
            return nearest;
        }
    }
}
