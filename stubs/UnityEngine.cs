// A plain stand-in for the Unity engine, which can't run here: only the members that src/, the
// example and the tests call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Checks only for null, unlike Unity, which also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
    }

    public class Component : Object
    {
        public Transform transform = new Transform();
        public Rigidbody rigidbody;
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Transform : Object
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // No parents here, so the local position is the position.
        public Vector3 localPosition { get => position; set => position = value; }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(target.position - position, worldUp);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3();

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);

        public override string ToString() => $"({x:F3}, {y:F3}, {z:F3})";
    }

    public struct Quaternion
    {
        N.Quaternion value;

        Quaternion(N.Quaternion value) { this.value = value; }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, new Vector3(0, 1, 0));

        // Turns local +Z onto forward, and local +Y as near to up as it can.
        public static Quaternion LookRotation(Vector3 forward, Vector3 up) =>
            new Quaternion(N.Quaternion.CreateFromRotationMatrix(
                N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.Numerics, up.Numerics)));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)));

        public override string ToString() => $"({value.X:F3}, {value.Y:F3}, {value.Z:F3}, {value.W:F3})";
    }

    public static class Mathf
    {
        /// <summary>
        /// Throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Settable and fixed here, unlike Unity, which updates it every frame and lets scripts
        /// only read it.
        /// </summary>
        public static float deltaTime;
    }
}
