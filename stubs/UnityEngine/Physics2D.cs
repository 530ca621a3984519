// Stand-in for Unity's 2D physics (not Unity): plain boxes, no rotation. A simulated Rigidbody2D falls
// by gravity x gravityScale, takes impulses and stops against non-trigger colliders; OnCollisionEnter2D
// and OnTriggerEnter2D reach both objects on the step their boxes begin to touch.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public bool simulated = true;
        public Vector2 velocity;

        /// <summary>
        /// Mass is ignored here, as if every body had mass 1; Unity divides the force by the body's
        /// mass, and for Force also scales it by the fixed time step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// The box takes no account of the transform's scale or rotation, both of which Unity
        /// applies to a BoxCollider2D.
        /// </summary>
        internal Vector2 Min(Vector3 at) => (Vector2)at + offset - size * 0.5f;
        internal Vector2 Max(Vector3 at) => (Vector2)at + offset + size * 0.5f;

        // Overlapping by more than -margin on both axes: a positive margin counts touching edges too.
        internal bool Meets(Vector3 at, Collider2D other, float margin)
        {
            Vector2 a = Min(at), b = Max(at), c = other.Min(other.transform.position), d = other.Max(other.transform.position);
            return a.x < d.x + margin && c.x < b.x + margin && a.y < d.y + margin && c.y < b.y + margin;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Engine.Find(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled).ToList();

        // The first collider on a layer of the mask that the circle touches, else null.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders().FirstOrDefault(c =>
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) return false;
                Vector2 min = c.Min(c.transform.position), max = c.Max(c.transform.position);
                float dx = point.x - System.Math.Clamp(point.x, min.x, max.x), dy = point.y - System.Math.Clamp(point.y, min.y, max.y);
                return dx * dx + dy * dy <= radius * radius;
            });

        internal static void Step()
        {
            var colliders = Colliders();
            var bodies = Engine.Find(typeof(Rigidbody2D)).Cast<Rigidbody2D>().Where(b => b.simulated).ToList();
            foreach (var body in bodies)
            {
                body.velocity += gravity * body.gravityScale * Time.fixedDeltaTime;
                var from = body.transform.position;
                var to = from + (Vector3)(body.velocity * Time.fixedDeltaTime);
                var box = body.GetComponent<Collider2D>();
                if (box != null && !box.isTrigger)
                    foreach (var wall in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject))
                        if (!box.Meets(from, wall, -1e-4f) && box.Meets(to, wall, -1e-4f))
                        {
                            // A blocked move always ends with the body placed above or below the
                            // wall and only its vertical speed zeroed, never beside it; Unity
                            // resolves contacts along any axis.
                            to.y = body.velocity.y < 0
                                ? wall.Max(wall.transform.position).y + box.size.y / 2 - box.offset.y
                                : wall.Min(wall.transform.position).y - box.size.y / 2 - box.offset.y;
                            body.velocity.y = 0;
                        }
                body.transform.position = to;
            }
            var touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (var body in bodies)
                foreach (var mine in colliders.Where(c => c.gameObject == body.gameObject))
                    foreach (var other in colliders.Where(c => c.gameObject != body.gameObject))
                        if (mine.Meets(mine.transform.position, other, 1e-3f)) touching.Add((mine, other));
            var begun = touching.Where(pair => !contacts.Contains(pair)).ToList();
            contacts = touching;
            foreach (var (mine, other) in begun)
                if (mine.isTrigger || other.isTrigger)
                {
                    Engine.SendAll(mine.gameObject, "OnTriggerEnter2D", other);
                    Engine.SendAll(other.gameObject, "OnTriggerEnter2D", mine);
                }
                else
                {
                    Engine.SendAll(mine.gameObject, "OnCollisionEnter2D", new Collision2D { collider = other });
                    Engine.SendAll(other.gameObject, "OnCollisionEnter2D", new Collision2D { collider = mine });
                }
        }
    }
}
