// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
namespace UnityEngine
{
    /// <summary>
    /// A shape that touches others; a trigger only reports the touch (see EngineLoop).
    /// </summary>
    public abstract class Collider : Behaviour
    {
        /// <summary>
        /// Whether this collider is a trigger zone.
        /// </summary>
        public bool isTrigger;

        /// <summary>
        /// The box around the collider in the world.
        /// </summary>
        public abstract Bounds bounds { get; }

        /// <summary>
        /// The Rigidbody on this object or the nearest parent that has one, or null.
        /// </summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform current = transform; current != null; current = current.parent)
                {
                    Rigidbody body = current.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }

                return null;
            }
        }
    }

    /// <summary>
    /// A box collider, aligned with the world's axes.
    /// </summary>
    public class BoxCollider : Collider
    {
        /// <summary>
        /// The box's centre relative to the object's position.
        /// </summary>
        public Vector3 center;

        /// <summary>
        /// The box's size.
        /// </summary>
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box in the world.
        /// </summary>
        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, size); }
        }
    }

    /// <summary>
    /// Marks an object as moved by physics; trigger zones notice such objects.
    /// </summary>
    public class Rigidbody : Component
    {
    }
}
