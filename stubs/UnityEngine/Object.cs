// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform and MonoBehaviour, as
// the scripts and the host use them. A GameObject is in the scene while it, or its root, is in
// Engine.Scene; prefabs are kept out of it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Clones the object with its components' fields and its children, named "X(Clone)", puts
        /// it in the scene at position and wakes its behaviours.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            Engine.Scene.Add(clone);
            foreach (MonoBehaviour behaviour in clone.GetComponentsInChildren<MonoBehaviour>())
            {
                Engine.Call(behaviour, "Awake");
            }
            return clone;
        }

        /// <summary>
        /// Takes a GameObject out of the scene with its children; null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.Detach();
            }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : Engine.Scene.Contains(this));

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal IEnumerable<T> GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>()));
        }

        /// <summary>
        /// Adds a component and wakes it, as the editor does when a scene is built.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Call(component, "Awake");
            return component;
        }

        /// <summary>
        /// Calls methodName on every script of the object that has it, with value when the method
        /// takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Engine.Call(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// The first active object of the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects().FirstOrDefault(gameObject => gameObject.name == name);
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.localPosition = transform.localPosition;
            foreach (Component component in components.Skip(1))
            {
                clone.Attach(component.Copy());
            }
            foreach (Transform child in transform.children)
            {
                Transform copy = child.gameObject.Clone().transform;
                copy.parent = clone.transform;
                clone.transform.children.Add(copy);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    /// <summary>
    /// Keeps its position relative to its parent, so children move with it.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Keeps the world position, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Detach();
            parent = newParent;
            newParent.children.Add(this);
            position = world;
        }

        internal void Detach()
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            Engine.Scene.Remove(gameObject);
            parent = null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Methods).Invoke(this, null));
        }

        /// <summary>
        /// Runs the routine up to its first yield now, the rest on later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }
}
