using UnityEngine;
using System;
using System.Diagnostics;
using System.Linq;
using Debug = UnityEngine.Debug;

/// <summary>
/// A static class containing utility methods for assisting in debugging something.
/// </summary>
public static class DebugUtils
{
    /// <summary>
    /// An exception that is raised when an Assertion is failed.
    /// </summary>
    [Serializable]
    private class AssertionFailedException : RuntimeError
    {
        // Constructor
        public AssertionFailedException(string message) : base(message) {}
    }
    /// <summary>
    /// An exception that is raised from an error.
    /// Unlike some other exceptions, this type only presents the information relevant to the user.
    /// </summary>
    [Serializable]
    public class RuntimeError : Exception
    {
        // Constructor
        public RuntimeError(string message) : base(message) { }

        // The string representation of the stack trace
        public override string StackTrace
        {
            // The property is overridden so that it no longer include information irrelevant to beginner users.
            get
            {
                // Get the normal stack trace as a string
                string stackTrace = base.StackTrace;

                // Determine if the string contains a weird newline
                if (stackTrace.Contains(Environment.NewLine))
                {
                    // If so, remove the weird new line.
                    return stackTrace.Substring(stackTrace.IndexOf(Environment.NewLine));
                }

                // Otherwise, just return the trace as normal.
                return stackTrace;
            }
        }
    }

    /// <summary>
    /// Throws an exception with the given message if the provided condition is false.
    /// This method exists to function almost identical to the Debug.Assert(...) method.
    /// It is only compiled into calls made from the Unity editor.
    /// </summary>
    /// <param name="condition">The condition assert MUST be true.</param>
    /// <param name="message">The message to used should the assertion fail.</param>
    [Conditional("UNITY_EDITOR")]
    public static void Assert(bool condition, string message)
    {
        // Because of the Conditional attribute, calls and the evaluation of their arguments are
        // removed outside the editor, so the condition must not carry side effects the game
        // depends on.
        if (!condition)
        {
            throw new AssertionFailedException(message);
        }
    }

    /// <summary>
    /// Like calling Debug.DrawLine, but visualizes a sphere around a point, by drawing line segments.
    /// </summary>
    public static void DrawLineSphereAroundPoint(Vector3 point, Color color, float radius = 0.1f, float duration = 0, bool depthTest = true)
    {
        // How many line segments to draw for the sphere?
        const int lineCount = 10;

        // Draw lines around the y axis
        for(int i = 0; i < lineCount; i++)
        {
            // The 36 degree step is written out and does not follow lineCount. Rotating (0, 0,
            // radius) about the y axis sweeps the segments through the x-z plane.
            Vector3 lineSegmentPoint = Quaternion.AngleAxis(i * 36, Vector3.up) * new Vector3(0, 0, radius);
            // Each segment runs from +offset to -offset, so it is a diameter of length 2 * radius
            // through the point. A duration of 0 draws it for one frame only.
            Debug.DrawLine(point + lineSegmentPoint, point - lineSegmentPoint, color, duration, depthTest);
        }
        // Draw lines around the z axis
        for (int i = 0; i < lineCount; i++)
        {
            // Rotating (0, radius, 0) about the z axis sweeps the segments through the x-y plane.
            Vector3 lineSegmentPoint = Quaternion.AngleAxis(i * 36, Vector3.forward) * new Vector3(0, radius, 0);
            Debug.DrawLine(point + lineSegmentPoint, point - lineSegmentPoint, color, duration, depthTest);
        }
        // Draw lines around the x axis
        for (int i = 0; i < lineCount; i++)
        {
            // Rotating (0, 0, radius) about the x axis sweeps the segments through the y-z plane.
            Vector3 lineSegmentPoint = Quaternion.AngleAxis(i * 36, Vector3.left) * new Vector3(0, 0, radius);
            Debug.DrawLine(point + lineSegmentPoint, point - lineSegmentPoint, color, duration, depthTest);
        }
    }
}
