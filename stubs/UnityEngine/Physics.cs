// Stand-in for the Unity engine (not the engine): 2D bodies and colliders. Nothing moves by itself
// and no contact is found by itself: the host reports contacts with SendMessage, and the two
// queries below look at circle colliders where they stand.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        internal virtual float Reach
        {
            get { return 0; }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Reach
        {
            get { return radius; }
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider;
        }
    }

    public static class Physics2D
    {
        /// <summary>An active collider on a layer in layerMask that meets the circle, else null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Colliders(layerMask).FirstOrDefault(c => ((Vector3)point - Flat(c)).magnitude <= radius + c.Reach);
        }

        /// <summary>Hits an active collider on a layer in layerMask that touches the segment from start to end.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            Vector3 a = (Vector2)start, ab = (Vector3)end - a;
            float len2 = ab.x * ab.x + ab.y * ab.y;
            return new RaycastHit2D
            {
                collider = Colliders(layerMask).FirstOrDefault(c =>
                {
                    Vector3 ac = Flat(c) - a;
                    float t = len2 == 0 ? 0 : System.Math.Clamp((ac.x * ab.x + ac.y * ab.y) / len2, 0, 1);
                    return (ac - ab * t).magnitude <= c.Reach;
                }),
            };
        }

        static Vector3 Flat(Collider2D c)
        {
            Vector3 p = c.transform.position;
            return new Vector3(p.x, p.y, 0);
        }

        static System.Collections.Generic.IEnumerable<Collider2D> Colliders(int layerMask)
        {
            return GameObject.Live().Where(g => (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled);
        }
    }
}
