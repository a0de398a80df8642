// Stands in for the Unity engine: a perspective camera and rays cast against box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    // 60 degrees of vertical field of view, aspect Screen.width / Screen.height; screen pixels count
    // from the bottom left, and a screen point's z is its distance in front of the camera.
    public class Camera : Behaviour
    {
        static readonly float tanHalfFov = MathF.Tan(MathF.PI / 6);
        static float aspect => (float)Screen.width / Screen.height;

        public static Camera main =>
            Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = v.z * tanHalfFov;
            return new Vector3((v.x / (h * aspect) + 1) * Screen.width / 2, (v.y / h + 1) * Screen.height / 2, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = position.z * tanHalfFov;
            var v = new Vector3((position.x * 2 / Screen.width - 1) * h * aspect, (position.y * 2 / Screen.height - 1) * h, position.z);
            return transform.position + transform.rotation * v;
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
    }

    // A box, its center and size in the object's local space.
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest collider on an active object within the distance, its box placed by the
        // object's position, rotation and scale.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            foreach (var c in Engine.Active().SelectMany(g => g.GetComponents<Collider>()))
            {
                Vector3 o = c.transform.InverseTransformPoint(ray.origin);
                Vector3 d = c.transform.InverseTransformPoint(ray.origin + ray.direction) - o;
                float near = 0, far = distance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float min = c.center[i] - c.size[i] / 2, max = c.center[i] + c.size[i] / 2;
                    if (d[i] == 0)
                    {
                        if (o[i] < min || o[i] > max) near = float.PositiveInfinity;
                        continue;
                    }
                    float a = (min - o[i]) / d[i], b = (max - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far)
                {
                    distance = near;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
