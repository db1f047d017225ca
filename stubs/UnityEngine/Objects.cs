// A plain stand-in for the Unity engine's API: only the members that src/ calls, plus the few that
// example/ needs. Objects, components and the scene graph, with no rendering.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Clones the whole object of a GameObject or a component with its components and their
        // field values; the clone joins the loaded scene at the original's position.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = Owner(original);
            var clone = new GameObject(source.name) { tag = source.tag };
            clone.components = source.components.Select(c => c.CopyTo(clone)).ToList();
            clone.transform.parent = null;
            clone.transform.localPosition = source.transform.position;
            SceneManager.GetActiveScene().objects.Add(clone);
            if (original is GameObject)
                return (T)(Object)clone;
            return (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            Owner(clone).transform.position = position;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            SceneManager.GetActiveScene().objects.Remove(obj as GameObject);
        }

        static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    // position is the parent's position plus localPosition: parents neither turn nor scale.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 forward => Turned(Vector3.forward);
        public Vector3 right => Turned(Vector3.right);

        // Turns a direction by eulerAngles in Unity's order: z, then x (down), then y (right).
        internal Vector3 Turned(Vector3 d)
        {
            Turn(ref d.x, ref d.y, eulerAngles.z);
            Turn(ref d.y, ref d.z, eulerAngles.x);
            Turn(ref d.z, ref d.x, eulerAngles.y);
            return d;
        }

        // Turns the pair (a, b) by that many degrees from a toward b.
        static void Turn(ref float a, ref float b, float degrees)
        {
            float sin = System.MathF.Sin(degrees * System.MathF.PI / 180), cos = System.MathF.Cos(degrees * System.MathF.PI / 180);
            (a, b) = (a * cos - b * sin, a * sin + b * cos);
        }
    }

    public class Collider : Component
    {
        // A box of this size centred on the transform's position, met by rays.
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class MeshRenderer : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    // Mass 1, no gravity and no collisions: a force or torque changes the velocity by itself times
    // the frame time.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void AddForce(Vector3 force) => velocity += Time.deltaTime * force;

        public void AddTorque(Vector3 torque) => angularVelocity += Time.deltaTime * torque;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public class AudioClip : Object { }

    // No sound is made: the source only keeps its clip and whether it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;

        public void Pause() => isPlaying = false;

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        public int buildIndex;
        // The loaded objects, in the order the example builds them; prefabs stay outside.
        public List<GameObject> objects = new List<GameObject>();
    }

    public static class SceneManager
    {
        public static Scene active = new Scene();
        // The build index that LoadScene asked for; the example swaps it in at the frame's end.
        public static int? requested;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
