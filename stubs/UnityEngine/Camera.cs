// Stand-in for the Unity engine (UnityEngine): an orthographic camera with the screen and world
// conversions the game calls, and Physics.Raycast against box colliders.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                var cameras = Engine.AllComponents().OfType<Camera>().Where(c => c.enabled).ToList();
                // When no enabled camera is tagged "MainCamera", this stub falls back to the first
                // enabled camera it finds, unlike Unity, which then gives null.
                return cameras.FirstOrDefault(c => c.tag == "MainCamera") ?? cameras.FirstOrDefault();
            }
        }

        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }

        public float aspect { get { return pixelRect.width / pixelRect.height; } }

        /// <summary>
        /// The orthographic field is never read, so every camera converts points as an orthographic
        /// one, with p.z taken along its forward axis. Unity instead projects through the field of
        /// view of a perspective camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Rect r = pixelRect;
            float unitsPerPixel = 2 * orthographicSize / r.height;
            float dx = (p.x - (r.x + r.width / 2)) * unitsPerPixel;
            float dy = (p.y - (r.y + r.height / 2)) * unitsPerPixel;
            return transform.position + transform.right * dx + transform.up * dy + transform.forward * p.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Rect r = pixelRect;
            float pixelsPerUnit = r.height / (2 * orthographicSize);
            Vector3 d = p - transform.position;
            return new Vector3(
                r.x + r.width / 2 + Vector3.Dot(d, transform.right) * pixelsPerUnit,
                r.y + r.height / 2 + Vector3.Dot(d, transform.up) * pixelsPerUnit,
                Vector3.Dot(d, transform.forward));
        }

        // The text renderer shows what part of the world the camera sees.
        internal override string ScreenText
        {
            get
            {
                Vector3 left = ScreenToWorldPoint(new Vector3(pixelRect.x, pixelRect.y + pixelRect.height / 2));
                Vector3 right = ScreenToWorldPoint(new Vector3(pixelRect.xMax, pixelRect.y + pixelRect.height / 2));
                return string.Format("camera sees x {0:F1} to {1:F1}", left.x, right.x);
            }
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The ray's entry distance into the box (axis-aligned, scaled by the transform), if it hits.
        internal float? Hit(Ray ray)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) / 2;
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] h = { Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z) };
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < -h[i] || o[i] > h[i])
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i];
                float t2 = (h[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            if (near > far || far < 0)
            {
                return null;
            }
            return Mathf.Max(near, 0);
        }
    }

    public struct Plane
    {
        private Vector3 normal;
        private float distance;

        public Plane(Vector3 inNormal, float d)
        {
            normal = inNormal.normalized;
            distance = d;
        }

        public bool Raycast(Ray ray, out float enter)
        {
            float denominator = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(denominator) < 1e-8f)
            {
                enter = 0;
                return false;
            }
            enter = -(Vector3.Dot(ray.origin, normal) + distance) / denominator;
            return enter > 0;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Only enabled BoxColliders are tested, with no layer mask, and a ray that starts inside a
        /// box hits it at distance 0. Unity tests every kind of collider and does not report one
        /// that holds the ray's origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (BoxCollider box in Engine.AllComponents().OfType<BoxCollider>())
            {
                float? d = box.enabled ? box.Hit(ray) : null;
                if (d.HasValue && d.Value < best)
                {
                    best = d.Value;
                    found = true;
                    hitInfo = new RaycastHit { distance = d.Value, point = ray.GetPoint(d.Value), collider = box };
                }
            }
            return found;
        }
    }

    public static class GUIUtility
    {
        /// <summary>Non-zero while a GUI control holds the pointer (the host sets it for a click on a widget that does not take the press).</summary>
        public static int hotControl { get; set; }
    }
}
