// Stand-in for the Unity engine, not the engine: the camera ray and the raycast against
// axis-aligned boxes that the game's scripts call. Nothing moves under physics here.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>
        /// The camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>
        /// A ray from the camera through the screen point, 60 degrees of view from top to bottom;
        /// the screen centre gives its forward.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float perPixel = (float)Math.Tan(Math.PI / 6) / (Screen.height / 2f);
            Vector3 local = new Vector3((position.x - Screen.width / 2f) * perPixel, (position.y - Screen.height / 2f) * perPixel, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    /// <summary>
    /// The axis-aligned box of its object's world position and scale.
    /// </summary>
    public class Collider : Component
    {
        /// <summary>
        /// How far along the ray it enters the box; null when it misses or starts inside.
        /// </summary>
        internal float? Entry(Ray ray)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float offset = ray.origin[axis] - transform.position[axis];
                float half = transform.localScale[axis] / 2, direction = ray.direction[axis];
                if (Math.Abs(direction) < 1e-7f)
                {
                    if (Math.Abs(offset) > half) { return null; }
                    continue;
                }
                float a = (-half - offset) / direction, b = (half - offset) / direction;
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near > 0 && near <= far ? near : (float?)null;
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest collider of an active object on a layer in the mask, within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                float? distance = collider.Entry(ray);
                if ((layerMask & 1 << collider.gameObject.layer) != 0 && distance <= nearest)
                {
                    nearest = distance.Value;
                    hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * nearest };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// A body of mass 1: the impulse is added to the velocity.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }
    }

    public enum ForceMode { Impulse }
}
