// Stand-in for the game engine (not the engine itself): boxes, bodies and the one raycast src/ makes.
// A Collider2D is the box of its transform's localScale centred on its position; nothing moves by physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Component { }

    /// <summary>Keeps velocity; no physics step moves anything.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        /// <summary>Layers are numbered in the order their names are first used.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames) mask |= 1 << NameToLayer(layerName);
            return mask;
        }
    }

    public static class Physics2D
    {
        /// <summary>The nearest box within distance on a layer in layerMask; none gives a null collider.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            foreach (Collider2D box in EngineHost.Live<Collider2D>())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 centre = box.transform.position, size = box.transform.localScale;
                float enter = 0f, exit = distance;
                if (Slab(origin.x, direction.x / length, centre.x, Math.Abs(size.x) / 2, ref enter, ref exit)
                    && Slab(origin.y, direction.y / length, centre.y, Math.Abs(size.y) / 2, ref enter, ref exit)
                    && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float centre, float half, ref float enter, ref float exit)
        {
            if (direction == 0f) return Math.Abs(origin - centre) <= half;
            float a = (centre - half - origin) / direction, b = (centre + half - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }
    }
}
