// Stand-in for the Unity engine's physics queries: only the members the project calls. Only sphere
// colliders exist; a cast finds the nearest one for real.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            direction.Normalize();
            this.direction = direction;
        }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public class Collider : Component
    {
    }

    // Centred on its transform.
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public static class LayerMask
    {
        private static readonly string[] g_sLayers = { "Default", "Floor", "Character", "SpecialObject" };

        // -1 for a name that is not a layer.
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(g_sLayers, layerName);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return SphereCast(ray, 0f, out hitInfo, maxDistance, layerMask);
        }
        // The nearest sphere collider of an active object on a layer in the mask, within maxDistance;
        // those that the cast starts inside are skipped.
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool bHit = false;
            foreach (GameObject Obj in GameObject.g_Loaded)
            {
                if (!Obj.activeSelf || (layerMask & (1 << Obj.layer)) == 0) continue;
                foreach (SphereCollider Sphere in Obj.g_Components.OfType<SphereCollider>())
                {
                    // Ray against the sphere grown by the cast's radius.
                    Vector3 posFrom = ray.origin - Sphere.transform.position;
                    float fB = Dot(posFrom, ray.direction);
                    float fC = Dot(posFrom, posFrom) - (Sphere.radius + radius) * (Sphere.radius + radius);
                    float fDisc = fB * fB - fC;
                    if (fC <= 0 || fDisc < 0) continue;
                    float fDistance = -fB - (float)Math.Sqrt(fDisc);
                    if (fDistance < 0 || fDistance > maxDistance || (bHit && fDistance >= hitInfo.distance)) continue;
                    hitInfo.distance = fDistance;
                    hitInfo.collider = Sphere;
                    bHit = true;
                }
            }
            return bHit;
        }

        private static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }
    }
}
