// Stand-in for Unity's 2D physics (UnityEngine): colliders are boxes on their transforms; no bodies move.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual Vector2 box => Vector2.one;

        // Half the box, scaled by the absolute lossy scale.
        Vector2 half
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Vector2(box.x * Math.Abs(scale.x) / 2, box.y * Math.Abs(scale.y) / 2);
            }
        }

        public bool OverlapPoint(Vector2 point)
        {
            Vector2 d = point - (Vector2)transform.position;
            return Math.Abs(d.x) <= half.x && Math.Abs(d.y) <= half.y;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 d = transform.position - other.transform.position;
            return Math.Abs(d.x) < half.x + other.half.x && Math.Abs(d.y) < half.y + other.half.y;
        }

        // Distance along the ray to the box, 0 when it holds the origin, infinity when the ray misses.
        internal float Distance(Vector2 origin, Vector2 direction)
        {
            if (OverlapPoint(origin))
            {
                return 0;
            }
            Vector2 min = (Vector2)transform.position - half, max = (Vector2)transform.position + half;
            float near = 0, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
            for (int i = 0; i < 2; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return float.PositiveInfinity;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 box => size;
    }

    // Counts as a 1x1 box.
    public class PolygonCollider2D : Collider2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The nearest enabled collider along the ray; one holding the origin comes first.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float best = float.PositiveInfinity;
            foreach (Collider2D collider in Engine.Colliders())
            {
                float distance = collider.Distance(origin, direction);
                if (distance < best)
                {
                    best = distance;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }
}
