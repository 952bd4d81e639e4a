// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene: a transform, a list of components, a tag and an active flag.
    /// </summary>
    public class GameObject : Object
    {
        /// <summary>
        /// Every game object of the scene that has not been destroyed, in the order they were made.
        /// </summary>
        internal static readonly List<GameObject> all = new List<GameObject>();

        /// <summary>
        /// The components, the transform first.
        /// </summary>
        private readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The object's own active flag; its parent's counts too.
        /// </summary>
        internal bool activeSelf = true;

        /// <summary>
        /// Makes an active game object with a transform and the given components.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        /// <summary>
        /// The object's transform.
        /// </summary>
        public Transform transform { get; private set; }

        /// <summary>
        /// The object's tag.
        /// </summary>
        public string tag = "Untagged";

        /// <summary>
        /// Whether the object and all its parents are active.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// The Rigidbody on this object, or null.
        /// </summary>
        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        /// <summary>
        /// The Animation on this object, or null.
        /// </summary>
        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        /// <summary>
        /// The GUIText on this object, or null.
        /// </summary>
        public GUIText guiText
        {
            get { return GetComponent<GUIText>(); }
        }

        /// <summary>
        /// Adds a component of type T.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds a component of the given type. On an active object a script gets Awake and
        /// OnEnable at once; on an inactive one they wait until the object is activated.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && activeInHierarchy)
            {
                script.Activate();
            }

            return component;
        }

        /// <summary>
        /// The first component of type T, or null.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// All components of type T.
        /// </summary>
        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The first active game object with the tag, or null.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return all.Find(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Activates or deactivates the object. Scripts that become active get Awake (the first
        /// time) and OnEnable; scripts that become inactive get OnDisable and lose their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                ActivationChanged(value);
            }
        }

        /// <summary>
        /// Calls the named method on every script of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            Message(methodName);
        }

        /// <summary>
        /// Calls the named method, taking these arguments, on every script of this object.
        /// </summary>
        internal void Message(string methodName, params object[] args)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                if (script)
                {
                    script.Message(methodName, args);
                }
            }
        }

        /// <summary>
        /// Tells the scripts of this object and of its active children that they became active or inactive.
        /// </summary>
        private void ActivationChanged(bool active)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                if (active)
                {
                    script.Activate();
                }
                else
                {
                    script.Deactivate();
                }
            }

            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.ActivationChanged(active);
                }
            }
        }

        /// <summary>
        /// Takes a destroyed component off the list.
        /// </summary>
        internal void RemoveComponent(Component component)
        {
            components.Remove(component);
        }

        /// <summary>
        /// Destroys the children, then the components, then the object itself.
        /// </summary>
        internal override void Destroy()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.Destroy();
            }

            foreach (Component component in components.ToArray())
            {
                component.Destroy();
            }

            transform.parent = null;
            all.Remove(this);
            base.Destroy();
        }
    }
}
