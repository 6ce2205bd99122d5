// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, as Unity 4 has them; not the engine itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        internal bool destroyed;
        public string name;

        public int GetInstanceID()
        {
            return id;
        }

        public static Object Instantiate(Object original)
        {
            GameObject source = Owner(original);
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.tag = source.tag;
            clone.components.Clear();
            foreach (Component component in source.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.id = ++lastId;
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform = (Transform)clone.components[0];
            if (original is GameObject)
                return clone;
            return clone.components[source.components.IndexOf((Component)original)];
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is accepted here: a component fails the cast, whereas Unity's
            // Destroy also removes single components.
            Engine.destroying.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.kept.Add(Owner(target));
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.scene.SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static bool operator ==(Object x, Object y)
        {
            return ReferenceEquals(x, y) || !x && !y;
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        static GameObject Owner(Object obj)
        {
            return obj as GameObject ?? ((Component)obj).gameObject;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get; internal set; }
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Collider2D collider2D => GetComponent<Collider2D>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulerAngles)
        {
            // The angles add up with no wrapping, unlike Unity, whose eulerAngles come back within
            // 0 to 360.
            this.eulerAngles += eulerAngles;
        }

        public void Translate(float x, float y, float z)
        {
            position += new Vector3(x, y, z);
        }
    }
}
