// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The base of everything the engine owns. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Whether the object has been destroyed.
        /// </summary>
        internal bool destroyed;

        /// <summary>
        /// The object's name.
        /// </summary>
        public string name;

        /// <summary>
        /// Destroys a game object with its children and components, or a single component, at once.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj)
            {
                obj.Destroy();
            }
        }

        /// <summary>
        /// Destroys an object as DestroyImmediate does: the stand-in does not wait for the end of
        /// the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            DestroyImmediate(obj);
        }

        /// <summary>
        /// Does this object's part of being destroyed.
        /// </summary>
        internal virtual void Destroy()
        {
            destroyed = true;
        }

        /// <summary>
        /// True when both are the same object, or both are null or destroyed.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            if (IsNull(x) || IsNull(y))
            {
                return IsNull(x) && IsNull(y);
            }

            return ReferenceEquals(x, y);
        }

        /// <summary>
        /// The opposite of ==.
        /// </summary>
        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        /// <summary>
        /// False for null or a destroyed object.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        /// <summary>
        /// Equality by the == rules above.
        /// </summary>
        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        /// <summary>
        /// The hash of the object's identity.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Whether obj is null or destroyed.
        /// </summary>
        private static bool IsNull(Object obj)
        {
            return (object)obj == null || obj.destroyed;
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        /// <summary>
        /// The game object this component is attached to.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// The game object's transform.
        /// </summary>
        public Transform transform
        {
            get { return gameObject.transform; }
        }

        /// <summary>
        /// The AudioSource on the same game object, or null.
        /// </summary>
        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        /// <summary>
        /// The Camera on the same game object, or null.
        /// </summary>
        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        /// <summary>
        /// The Collider on the same game object, or null.
        /// </summary>
        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        /// <summary>
        /// The first component of type T on the same game object, or null.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Removes the component from its game object.
        /// </summary>
        internal override void Destroy()
        {
            base.Destroy();
            gameObject.RemoveComponent(this);
        }
    }

    /// <summary>
    /// A component that can be turned on and off.
    /// </summary>
    public class Behaviour : Component
    {
        /// <summary>
        /// An enabled behaviour is updated while its game object is active.
        /// </summary>
        public bool enabled = true;
    }
}
