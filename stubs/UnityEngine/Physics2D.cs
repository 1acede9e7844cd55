// Stand-in for the Unity engine (UnityEngine): 2D bodies, colliders and the physics step
// (gravity, landing on solid colliders, trigger and collision messages). Unity itself does not run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// Mass is ignored here, unlike Unity, whose default force mode divides the force by the
        /// body's mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = velocity + force * (1f / 60f);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size => new Vector2(1, 1);

        // The offset is in the object's own space: a flipped object (localScale.x -1) flips it too.
        internal Vector2 Center => new Vector2(transform.position.x + offset.x * transform.localScale.x, transform.position.y + offset.y * transform.localScale.y);

        internal Vector2 Extents
        {
            get
            {
                Vector2 size = Size;
                return new Vector2(size.x * System.Math.Abs(transform.localScale.x) / 2, size.y * System.Math.Abs(transform.localScale.y) / 2);
            }
        }

        // Shapes that touch, within a rounding error, are in contact.
        internal bool Overlaps(Collider2D other)
        {
            const float touch = 0.001f;
            Vector2 a = Center, b = other.Center, ea = Extents, eb = other.Extents;
            return System.Math.Abs(a.x - b.x) <= ea.x + eb.x + touch && System.Math.Abs(a.y - b.y) <= ea.y + eb.y + touch;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// Overlap tests treat the circle as its bounding square here, unlike Unity, which tests
        /// the round shape.
        /// </summary>
        internal override Vector2 Size => new Vector2(radius * 2, radius * 2);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Collider2D collider { get; internal set; }
    }

    internal static class Physics2D
    {
        const float Gravity = 9.81f;
        static HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() => s_Touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Components<Rigidbody2D>())
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - Gravity / 60f);
                Vector3 p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x / 60f, p.y + body.velocity.y / 60f, p.z);
            }

            List<Collider2D> colliders = Engine.Components<Collider2D>();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || Gone(a) || Gone(b) || !a.Overlaps(b)) continue;
                    bool first = !s_Touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        touching.Add((a, b));
                        string message = first ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                        Message(a.gameObject, message, b);
                        Message(b.gameObject, message, a);
                    }
                    else if (Land(a, b) || Land(b, a))
                    {
                        touching.Add((a, b));
                        // No OnCollisionStay2D is sent here, and no exit messages of either kind,
                        // unlike Unity, which sends both.
                        if (!first) continue;
                        Message(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
                        Message(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
                    }
                }
            }
            s_Touching = touching;
        }

        static bool Gone(Collider2D c) => !c || c.gameObject.m_PendingDestroy;

        // A body moving down into a solid collider is set on its top edge and stops there.
        static bool Land(Collider2D falling, Collider2D ground)
        {
            Rigidbody2D body = falling.GetComponent<Rigidbody2D>();
            float top = ground.Center.y + ground.Extents.y;
            // Only a downward landing on the top edge is resolved here, while Unity also separates
            // solid colliders sideways and from below.
            if (body == null || body.velocity.y > 0 || falling.Center.y < top) return false;
            Vector3 p = falling.transform.position;
            falling.transform.position = new Vector3(p.x, p.y + top - (falling.Center.y - falling.Extents.y), p.z);
            body.velocity = new Vector2(0, 0);
            return true;
        }

        static void Message(GameObject target, string message, object arg)
        {
            foreach (MonoBehaviour b in target.m_Components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, message, arg);
        }
    }
}
