// A plain stand-in for the Unity engine's API: only the members that src/ calls, plus the few that
// example/ needs. Values, input, time, the camera's rays and the ray test against collider boxes.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
        public static Vector3 operator *(float k, Vector3 v) => new Vector3(k * v.x, k * v.y, k * v.z);
        public static Vector3 operator *(Vector3 v, float k) => k * v;

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest collider box of the loaded scene that the ray enters in front of its origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (GameObject g in SceneManager.GetActiveScene().objects)
                foreach (Collider box in g.GetComponents<Collider>())
                {
                    Vector3 from = ray.origin - box.transform.position;
                    float enter = float.MinValue, exit = float.MaxValue;
                    for (int axis = 0; axis < 3; axis++)
                    {
                        float half = box.size[axis] / 2, d = ray.direction[axis];
                        float t1 = (-half - from[axis]) / d, t2 = (half - from[axis]) / d;
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        exit = Math.Min(exit, Math.Max(t1, t2));
                    }
                    if (enter >= 0 && enter <= exit && enter < nearest)
                    {
                        nearest = enter;
                        hitInfo = new RaycastHit { point = ray.origin + enter * ray.direction, collider = box };
                    }
                }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => SceneManager.GetActiveScene().objects.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();

        // A 640 x 480 screen with a 60 degree vertical field of view, turned as the transform is.
        public Ray ScreenPointToRay(Vector3 point)
        {
            float scale = MathF.Tan(MathF.PI / 6) / 240;
            var d = new Vector3((point.x - 320) * scale, (point.y - 240) * scale, 1);
            return new Ray(transform.position, transform.Turned(d));
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    public enum KeyCode { A, C, D, L, P, S, W, Space, Escape, LeftShift, RightShift }

    // The example sets what is held, the mouse's movement and its clicks each frame.
    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        public static float mouseX, mouseY;
        public static bool[] mouseButtonDown = new bool[2];
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

        /// <summary>
        /// Any axis other than the two mouse axes gives 0 in this stub, whereas Unity throws for an
        /// axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;

        /// <summary>
        /// Button 2 throws here because the array holds two entries, whereas Unity's
        /// GetMouseButtonDown also accepts the middle button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouseButtonDown[button];
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isQuitting;

        /// <summary>
        /// This only sets the flag that the example's loop checks, whereas Unity's Quit closes the
        /// player.
        /// </summary>
        public static void Quit() => isQuitting = true;
    }

    public class SerializeFieldAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        public RequireComponentAttribute(Type requiredComponent) { }
    }
}
