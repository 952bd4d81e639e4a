// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Logging and debug drawing, written to the console.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Writes a message.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Writes an error.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        /// <summary>
        /// Writes an error about an object of the scene.
        /// </summary>
        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        /// <summary>
        /// Writes the line that would be drawn in the scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
            Console.WriteLine("Line " + start + " to " + end);
        }
    }

    /// <summary>
    /// Editor drawing, written to the console.
    /// </summary>
    public static class Gizmos
    {
        /// <summary>
        /// The colour of what is drawn next.
        /// </summary>
        public static Color color;

        /// <summary>
        /// Writes the cube that would be drawn.
        /// </summary>
        public static void DrawCube(Vector3 center, Vector3 size)
        {
            Console.WriteLine("Cube at " + center + " of size " + size);
        }
    }

    /// <summary>
    /// Shows a private field in the inspector and saves it with the scene.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Keeps a field out of the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// Adds a method to the component's menu in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    /// <summary>
    /// Places a script in the editor's Add Component menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
