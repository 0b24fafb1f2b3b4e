// Stand-in for the Unity engine, not the engine: the built-in components the scripts use and a
// plain physics step (no renderer; boxes for colliders; a body pushed by its forces and drag).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public sealed class ExecuteInEditMode : Attribute { }

    public class RenderTexture : Object { }

    public class MeshFilter : Component { }

    public class Animator : Behaviour
    {
        /// <summary>The state last played, for the host to print.</summary>
        public string stateName { get; private set; }

        /// <summary>
        /// Play only records the name; Unity's Animator starts playing that state.
        /// </summary>
        public void Play(string stateName) { this.stateName = stateName; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float farClipPlane = 1000;
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;

        /// <summary>
        /// Both sizes are the whole screen here, while Unity's cover only the camera's viewport
        /// rect.
        /// </summary>
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        // A plain orthographic mapping about the camera's position: orthographicSize world units
        // span half the screen's height.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Rotation and field of view are ignored, and z passes straight through; a Unity
            // perspective camera reads z as the distance in front of it.
            float unit = orthographicSize / (pixelHeight / 2f);
            return transform.position + new Vector3((p.x - pixelWidth / 2f) * unit, (p.y - pixelHeight / 2f) * unit, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize / (pixelHeight / 2f);
            Vector3 d = p - transform.position;
            return new Vector3(pixelWidth / 2f + d.x / unit, pixelHeight / 2f + d.y / unit, d.z);
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionY = 4,
        FreezeRotation = 112,
    }

    public class Rigidbody : Component
    {
        public float drag;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
        Vector3 force;

        /// <summary>A force in the body's own axes, applied at the next physics step.</summary>
        public void AddRelativeForce(Vector3 relativeForce) { force += transform.rotation * relativeForce; }

        // Mass 1: the force adds to the velocity, the drag slows it, the velocity moves the body.
        internal void Step(float dt)
        {
            // No gravity acts here, unlike a Unity Rigidbody, which falls by default.
            velocity = (velocity + force * dt) / (1 + drag * dt);
            force = Vector3.zero;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            transform.position += velocity * dt;
        }
    }

    /// <summary>A box of size centred on its transform's world position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            // An axis-aligned box that ignores rotation and scale, unlike Unity's BoxCollider.
            // Unity's Collider cannot be added at all, being only a base class.
            return Mathf.Abs(d.x) < (size.x + other.size.x) / 2 && Mathf.Abs(d.y) < (size.y + other.size.y) / 2
                && Mathf.Abs(d.z) < (size.z + other.size.z) / 2;
        }

        // The distance along the ray at which it enters the box, or null.
        internal float? Enter(Vector3 origin, Vector3 direction)
        {
            // A ray starting inside a box hits it at distance 0 here; Unity's Raycast skips
            // colliders that contain the origin.
            float near = 0, far = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            Vector3 c = transform.position;
            float[] lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : (float?)null;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest active box that the ray meets within distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            float best = distance;
            foreach (Collider c in ActiveColliders())
            {
                float? t = c.Enter(origin, dir);
                if (t.HasValue && t.Value <= best)
                {
                    best = t.Value;
                    hitInfo = new RaycastHit { collider = c, point = origin + dir * t.Value };
                }
            }
            return hitInfo.collider != null;
        }

        static List<Collider> ActiveColliders() { return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToList(); }

        /// <summary>Moves the bodies, then sends the trigger and collision messages of the frame.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) body.Step(dt);

            List<Collider> colliders = ActiveColliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.id > b.id) { Collider t = a; a = b; b = t; }
                    if (!a.Overlaps(b)) continue;
                    now.Add((a, b));
                    bool isNew = !touching.Contains((a, b));
                    // Any two overlapping colliders get messages here, even with no Rigidbody, and
                    // solids get only OnCollisionEnter. Unity needs a Rigidbody on one side and
                    // also sends OnCollisionStay and OnCollisionExit.
                    if (a.isTrigger || b.isTrigger) Notify(a, b, isNew ? "OnTriggerEnter" : "OnTriggerStay");
                    else if (isNew) Notify(a, b, "OnCollisionEnter");
                }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger)) Notify(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Notify(Collider a, Collider b, string message)
        {
            Send(a, b, message);
            Send(b, a, message);
        }

        static void Send(Collider to, Collider other, string message)
        {
            if (to.destroyed || to.gameObject.destroyed) return;
            object arg = message == "OnCollisionEnter" ? new Collision { collider = other } : (object)other;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour) Messages.Send(c, message, arg, true);
        }
    }
}
