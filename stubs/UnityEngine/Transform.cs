// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position and rotation of a game object, relative to its parent. Scale is not kept.
    /// Enumerating a transform gives its children.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// The parent, or null at the root.
        /// </summary>
        private Transform parentTransform;

        /// <summary>
        /// The children, in the order they were attached.
        /// </summary>
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// The rotation relative to the parent.
        /// </summary>
        private Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// The position relative to the parent.
        /// </summary>
        public Vector3 localPosition;

        /// <summary>
        /// The parent. Setting it keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }

                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }

                position = worldPosition;
                rotation = worldRotation;
            }
        }

        /// <summary>
        /// The position in the world.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        /// <summary>
        /// The rotation in the world.
        /// </summary>
        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>
        /// Rotates by Euler angles in degrees about the object's own axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        /// <summary>
        /// Turns the object by angle degrees about an axis through a point of the world.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        /// <summary>
        /// Enumerates a copy of the children.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
