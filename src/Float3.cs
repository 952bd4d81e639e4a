using System;
using UnityEngine;

/// <summary>
/// A class that mimics the Nullable generic class, but using Vectors3 or Float3 types.
/// </summary>
public class Float3
{
    public float x;
    public float y;
    public float z;

    public Float3(Vector3 vector)
    {
        x = vector.x;
        y = vector.y;
        z = vector.z;
    }

    /// <summary>
    /// Only another Float3 can be equal here. A boxed Vector3 returns false, unlike
    /// Equals(Vector3).
    /// </summary>
    public override bool Equals(System.Object obj)
    {
        // If parameter is null return false.
        if (obj == null)
        {
            return false;
        }

        // If parameter cannot be cast to Float3 return false.
        Float3 p = obj as Float3;
        // The cast to object compares the reference alone, without the overloaded == operator.
        if ((object)p == null)
        {
            return false;
        }

        // Return true if the fields match:
        return (x == p.x) && (y == p.y) && (z == p.z);
    }

    public bool Equals(Vector3 value2)
    {
        if (x == value2.x &&
            y == value2.y &&
            z == value2.z)
        {
            return true;
        }

        return false;
    }

    public bool Equals(Float3 value2)
    {
        if ((object)value2 == null)
            return false;

        if (x == value2.x &&
            y == value2.y &&
            z == value2.z)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Equal values give equal hashes, but XOR makes permutations collide: (1, 2, 3) and (3, 2, 1)
    /// hash the same.
    /// </summary>
    public override int GetHashCode()
    {
        return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
    }

    /// <summary>
    /// These operators compare floats exactly, so values that differ only by rounding are unequal.
    /// MathUtils.ApproximatelyEqual gives a tolerance for Vector3.
    /// </summary>
    public static bool operator ==(Float3 value1, Vector3 value2)
    {
        // A null Float3 holds no value, so it equals no Vector3.
        if ((object)value1 == null)
            return false;

        if(value1.x == value2.x &&
            value1.y == value2.y &&
            value1.z == value2.z)
        {
            return true;
        }
        
        return false;
    }

    public static bool operator ==(Float3 value1, Float3 value2)
    {
        // A null operand equals only another null.
        if ((object)value1 == null || (object)value2 == null)
            return (object)value1 == (object)value2;

        if (value1.x == value2.x &&
            value1.y == value2.y &&
            value1.z == value2.z)
        {
            return true;
        }

        return false;
    }

    public static bool operator !=(Float3 value1, Vector3 value2)
    {
        if ((object)value1 == null)
            return true;

        if (value1.x == value2.x &&
            value1.y == value2.y &&
            value1.z == value2.z)
        {
            return false;
        }

        return true;
    }

    public static bool operator !=(Float3 value1, Float3 value2)
    {
        if ((object)value1 == null || (object)value2 == null)
            return (object)value1 != (object)value2;

        if (value1.x == value2.x &&
            value1.y == value2.y &&
            value1.z == value2.z)
        {
            return false;
        }

        return true;
    }
}
