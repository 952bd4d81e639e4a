using UnityEngine;

/// <summary>
/// A static class of methods that manipulate numbers.
/// </summary>
public static class MathUtils
{
    /// <summary>
    /// Returns the square of the distance between two points.
    /// </summary>
    /// <param name="point1">The first point.</param>
    /// <param name="point2">The second point.</param>
    /// <returns>The distance squared between the two given points.</returns>
    [System.Obsolete("Use Vector3 extension method DistanceSquared instead.")]
    public static float VectorDistanceSquared(Vector3 point1, Vector3 point2)
    {
        return point1.DistanceSquared(point2);
    }

    /// <summary>
    /// Returns the square of the distance between two points.
    /// </summary>
    /// <param name="point1">The first point.</param>
    /// <param name="point2">The second point.</param>
    /// <returns>The distance squared between the two given points.</returns>
    public static float DistanceSquared(this Vector3 point1, Vector3 point2)
    {
        return (point1 - point2).sqrMagnitude;
    }

    /// <summary>
    /// Returns a bool indicating if two floats are extremely close to each other.
    /// </summary>
    /// <param name="f1">The first value.</param>
    /// <param name="f2">The second value.</param>
    /// <returns>True if the two vectors are extremely similar to each other.</returns>
    public static bool ApproximatelyEqual(float f1, float f2, float epsilon = 0.00001f)
    {
        // The comparison is strict, so a difference exactly equal to epsilon does not count as
        // equal. The default here is 0.00001, but the Vector3 overload uses 0.0001.
        return Mathf.Abs(f1 - f2) < epsilon;
    }

    /// <summary>
    /// Returns a bool indicating if two vectors are extremely close to each other.
    /// </summary>
    /// <param name="v1">The first vector.</param>
    /// <param name="v2">The second vector.</param>
    public static bool ApproximatelyEqual(Vector3 v1, Vector3 v2, float epsilon = 0.0001f)
    {
        // Check to see if the floats are very similar
        return ApproximatelyEqual(v1.x, v2.x, epsilon)
                &&
               ApproximatelyEqual(v1.y, v2.y, epsilon)
                &&
               ApproximatelyEqual(v1.z, v2.z, epsilon);
    }

    /// <summary>
    /// Converts a value in original range into a new range.
    /// </summary>
    /// <returns>The range.</returns>
    /// <param name="originalStart">Original start.</param>
    /// <param name="originalEnd">Original end.</param>
    /// <param name="newStart">New start.</param>
    /// <param name="newEnd">New end.</param>
    /// <param name="value">Value.</param>
    public static float ConvertRange(float originalStart, float originalEnd, float newStart, float newEnd, float value)
    {
        // The conversion factor
        var scale = (newEnd - newStart) / (originalEnd - originalStart);

        // This is a linear map. Example: 5 in 0..10 mapped to 100..200 gives scale 10 and a result
        // of 150. Values outside the original range extrapolate, since nothing clamps. Equal
        // originalStart and originalEnd divide by zero, giving infinity or NaN instead of
        // throwing.
        return (newStart + (value - originalStart) * scale);
    }

    /// <summary>
    /// Rounds to the specified decimal places.
    /// </summary>
    /// <returns>The new rounded float.</returns>
    /// <param name="value">The float to round.</param>
    /// <param name="digits">How many digits to round to.</param>
    public static float Round(float value, int digits)
    {
        // Note: By using the factor 1,10,100,1000,10000,... divided by another number
        // we can shift the decimal place to the left or to the right to round the
        // decimal place we want to end up at.
        // Each digit is 10^-digit
        var factor = Mathf.Pow(10, digits);

        // Example: Round(3.14159, 2) scales to 314.159, rounds to 314 and returns 3.14.
        // Mathf.Round sends halves to the even number, so Round(0.125, 2) gives 0.12.
        return Mathf.Round(value * factor) / factor;
    }

    /// <summary>
    /// Find the closest point on a line segment using vector math
    /// </summary>
    /// <param name="start">Start.</param>
    /// <param name="end">End.</param>
    /// <param name="point">Point.</param>
    /// <returns>The point on line segment.</returns>
    public static Vector3 FindClosestPointOnLineSegment(Vector3 start, Vector3 end, Vector3 point)
    {
        // Example: start (0,0,0), end (10,0,0), point (4,3,0) gives dot 40, length squared 100,
        // scalar 0.4 and result (4,0,0). Point (-2,5,0) clamps to 0 and returns start.
        Vector3 fullVector = point - start;
        // When start equals end, direction is zero, the division below is 0/0, and the returned
        // point has NaN components.
        Vector3 direction = end - start;

        // The length of the direction vector squared, eg. (x^2 + y^2 + z^2)
        float directionLength2 = direction.sqrMagnitude;

        // The dot product of the point vector and the direction vector, which projects
        // the point onto the line through start in the given direction.
        float projectedPointLength = Vector3.Dot(fullVector, direction);

        // The scalar that coincides with the direction vector
        float scalar = projectedPointLength / directionLength2;

        // The scalar needs to be between between 0 and 1, to let the function know
        // that the point is not supposed to be off the line
        scalar = Mathf.Clamp01(scalar);

        // The point is the projectin onto the line plus the origin  
        return start + direction * scalar;
    }

    /// <summary>
    /// Gets the degrees of rotation between 2 quaturnions.
    /// </summary>
    /// <param name="rotation1">The origin of the rotation before mapping.</param>
    /// <param name="rotation2">The new rotation after mapping.</param>
    /// <returns>The question amount of degrees of rotation between the two quaturions.</returns>
    public static float DegreesDifference(this Quaternion rotation1, Quaternion rotation2)
    {
        float dot = Quaternion.Dot(rotation1, rotation2);
        // q and -q are the same rotation, so the absolute value picks the shorter way and keeps
        // the result within 0..180 degrees.
        float absDot = Mathf.Abs(dot); // This is the value returned from angle / 2
        // For unit quaternions the dot is cos(angle / 2). Example: 90 degrees apart gives a dot of
        // about 0.7071, acos of 0.7854 rad, doubled to 1.5708 rad, which is 90 degrees.
        // Rounding can put the dot of equal rotations just above 1, where Acos has no value, so it
        // is clamped.
        float angle = Mathf.Acos(Mathf.Clamp01(absDot)) * 2 * Mathf.Rad2Deg; // The "* 57.29578", converts radians to degrees
        
        return angle;
    }

    /// <summary>
    /// Converts from degrees to radians.
    /// </summary>
    /// <param name="degrees">The amount to convert to radians.</param>
    /// <returns>The angle in radians.</returns>
    public static float DegToRad(float degrees)
    {
        return degrees * Mathf.Deg2Rad;
    }
}
