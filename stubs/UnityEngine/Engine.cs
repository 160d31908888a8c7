// Stand-in for the Unity engine (UnityEngine): cameras, colliders, bounds, materials, canvas groups,
// RectTransform, gradients, the frustum test and UnityEngine.Random. Values only; nothing is drawn.
using System;

namespace UnityEngine
{
    /// <summary>A camera holds its values; a screen point maps to the viewport by its pixel size.</summary>
    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; } = Color.black;
        /// <summary>Screen size in pixels that ScreenToViewportPoint divides by (a portrait phone by default).</summary>
        public int pixelWidth { get; set; } = 1080;
        public int pixelHeight { get; set; } = 1920;

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    /// <summary>A box of `size` around the object's position plus `center`.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;
        public Plane(Vector3 inNormal, float d) { normal = inNormal; distance = d; }
    }

    /// <summary>
    /// Nothing is drawn, so there is no view frustum to test against: every box counts as visible
    /// (the choice of this stand-in).
    /// </summary>
    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera) { return new Plane[6]; }
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) { return true; }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Material() { name = "Material"; }
        public Material(string name) { this.name = name; }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    /// <summary>A UI object's transform; GameObject.AddComponent&lt;RectTransform&gt;() puts it in place of the plain one.</summary>
    public class RectTransform : Transform { }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    /// <summary>Holds its keys; starts white and opaque with keys at 0 and 1. The getters return copies.</summary>
    public class Gradient
    {
        GradientColorKey[] _colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        GradientAlphaKey[] _alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

        public GradientColorKey[] colorKeys { get { return (GradientColorKey[])_colorKeys.Clone(); } }
        public GradientAlphaKey[] alphaKeys { get { return (GradientAlphaKey[])_alphaKeys.Clone(); } }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            _colorKeys = (GradientColorKey[])colorKeys.Clone();
            _alphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
        }
    }

    /// <summary>Unity's random numbers from one seedable System.Random (InitState sets the seed).</summary>
    public static class Random
    {
        static System.Random _rng = new System.Random();

        public static void InitState(int seed) { _rng = new System.Random(seed); }

        /// <summary>In [0, 1].</summary>
        public static float value { get { return (float)_rng.NextDouble(); } }

        /// <summary>Float in [min, max].</summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }

        /// <summary>Int in [min, max), or min when max &lt;= min.</summary>
        public static int Range(int min, int max) { return max <= min ? min : _rng.Next(min, max); }

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    var v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                    if (v.x * v.x + v.y * v.y <= 1) return v;
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    var m = v.magnitude;
                    if (m > 1e-4f && m <= 1) return v / m;
                }
            }
        }
    }
}
