using System;
using System.Reflection;

/// <summary>
/// Does the inspector's part: sets a field of a component as a saved scene would, private
/// [SerializeField] ones and those of base classes included. An enum is given by name.
/// </summary>
public static class Inspector
{
    /// <summary>
    /// Sets the named field of target to value.
    /// </summary>
    public static void Set(object target, string fieldName, object value)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(fieldName, flags);
            if (field != null)
            {
                field.SetValue(target, field.FieldType.IsEnum && value is string ? Enum.Parse(field.FieldType, (string)value) : value);
                return;
            }
        }

        throw new MissingFieldException(target.GetType().Name, fieldName);
    }
}
