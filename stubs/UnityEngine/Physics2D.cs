// Stand-in for the Unity engine (not Unity itself): 2D colliders, contacts and ray casts. There is
// no simulation: the host moves objects and delivers contacts; a ray cast tests collider boxes.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 boxSize => new Vector2(0, 0);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 boxSize => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        internal override Vector2 boxSize => size;
    }

    /// <summary>A contact, as the other object's collider sees it.</summary>
    public class Collision2D
    {
        public Collider2D collider { get; }
        public Collision2D(Collider2D other) { collider = other; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled box or capsule of an active object in the mask that the ray crosses.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
            foreach (GameObject go in GameObject.all)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    Vector2 size = c.boxSize;
                    if (!c.enabled || size.x <= 0) continue;
                    Vector2 centre = c.transform.position + c.offset;
                    if (Enter(origin.x, direction.x, centre.x - size.x / 2, centre.x + size.x / 2, out float x0, out float x1)
                        && Enter(origin.y, direction.y, centre.y - size.y / 2, centre.y + size.y / 2, out float y0, out float y1))
                    {
                        float near = System.Math.Max(System.Math.Max(x0, y0), 0);
                        if (near <= System.Math.Min(x1, y1) && near <= distance && near < best.distance)
                        {
                            best = new RaycastHit2D { collider = c, distance = near };
                        }
                    }
                }
            }
            return best;
        }

        // The stretch of ray parameters (unit direction) within one slab of the box.
        private static bool Enter(float from, float dir, float min, float max, out float t0, out float t1)
        {
            if (dir == 0)
            {
                t0 = float.MinValue;
                t1 = float.MaxValue;
                return from >= min && from <= max;
            }
            t0 = (min - from) / dir;
            t1 = (max - from) / dir;
            if (t0 > t1) (t0, t1) = (t1, t0);
            return true;
        }
    }
}
