using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System;

/// <summary>
/// A static class that verifies object referencing.
/// </summary>
public static class ReferenceVerifier
{
    /// <summary>
    /// The type of variables to check for null ref errors.
    /// ShownInInspector - All variables that are shown in the Unity editor are checked
    /// All - All variables of that type are checked.
    /// </summary>
    public enum VariableMode
    {
        /// <summary>
        /// ShownInInspector is 0, which is also the default argument of both VerifyAllReferences
        /// overloads.
        /// </summary>
        ShownInInspector = 0, All
    }

    /// <summary>
    /// Checks all the referenced objects in the calling script to see if any of them are null.
    /// Any objects that are null will be printed as a Debug.LogError, due to the game relying
    /// heavily on Unity object referencing.
    /// </summary>
    /// <typeparam name="T">The type of the child scripting being referenced.</typeparam>
    /// <param name="mode">The variable mode.</param>
    public static void VerifyAllReferences<T>(T script, VariableMode mode = VariableMode.ShownInInspector) where T : MonoBehaviour
    {
        // Get all missing references
        List<string> missingReferenceList = FindMissingReferences(script, mode);
        
        // Print a debug error for each missing reference
        foreach (string variable in missingReferenceList)
        {
            // Passing the game object as context lets a click on the Console entry select it in
            // the scene. The name comes from the runtime type, so a subclass reports its own name
            // rather than T.
            Debug.LogError(string.Format("Variable '{0}' in script '{1}' is missing a reference.", variable, script.GetType().Name), script.gameObject);
        }
    }

    /// <summary>
    /// Checks all the referenced objects in an object to see if any of them are null.
    /// </summary>
    /// <param name="obj">The object to check.</param>
    /// <param name="scriptName">The script name to show in the error.</param>
    /// <param name="gameObject">The game object the error is logged against.</param>
    /// <param name="mode">the variable check method to use.</param>
    public static void VerifyAllReferences(object obj, string scriptName, GameObject gameObject, VariableMode mode = VariableMode.ShownInInspector)
    {
        // Get all missing references
        List<string> missingReferenceList = FindMissingReferences(obj, mode);

        // Print a debug error for each missing reference
        foreach (string variable in missingReferenceList)
        {
            // This prints the same message as the generic overload, but the caller supplies the
            // name and the context, so any object can be checked.
            Debug.LogError(string.Format("Variable '{0}' in script '{1}' is missing a reference.", variable, scriptName), gameObject);
        }
    }

    /// <summary>
    /// Gets an IEnumberable containing all the names of the missing object references.
    /// </summary>
    /// <param name="script">The script to check.</param>
    /// <param name="mode">The type of variables to check for.</param>
    /// <returns>The field names of all missing variables.</returns>
    private static List<string> FindMissingReferences(object script, VariableMode mode)
    {
        // All fields will be checked
        List<FieldInfo> fields = GetAllFields(script.GetType());

        // The return value
        List<string> missingObjectReferences = new List<string>();

        // Iterate over each field
        foreach (FieldInfo field in fields)
        {
            // Check if this field is a subargument of UnityEngine.Object
            if (IsDerivedFromUnityObject(field))
            {
                // If a check mode is in play, additional checks are required
                if (mode == VariableMode.All || IsVisibleObjectInInspector(field, mode))
                {
                    // Get the fields value
                    var fieldValue = (UnityEngine.Object)field.GetValue(script);
                    // If the value is null, then the missing object is found, and it will be recorded.
                    if (fieldValue == null)
                    {
                        // The value is typed as UnityEngine.Object, so this uses Unity's ==
                        // operator, which also treats destroyed objects as null. An empty list
                        // means nothing was missing.
                        missingObjectReferences.Add(field.Name);
                    }
                }
            }
        }
        // Names are returned in the order GetFields yields them, and a field is listed at most
        // once.
        return missingObjectReferences;
    }

    /// <summary>
    /// Gets all the fields to check for for a given type.
    /// All public and non-public instance fields are included in the results.
    /// </summary>
    /// <param name="scriptType">The script type to check.</param>
    /// <returns>A list of all fields in the type to check.</returns>
    private static List<FieldInfo> GetAllFields(Type scriptType)
    {
        // The list that will hold all field info
        List<FieldInfo> fields = new List<FieldInfo>();

        // FlattenHierarchy only affects static members, so it changes nothing here. Private fields
        // declared in a base class are not returned for the derived type, so they are never
        // checked. Protected and public inherited fields are checked.
        const BindingFlags BINDING_FLAGS = System.Reflection.BindingFlags.Public |  System.Reflection.BindingFlags.Instance |  System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy;

        // Add all the fields with the binding flags desired
        fields.AddRange(scriptType.GetFields(BINDING_FLAGS));
        
        // Return the list of fields
        return fields;
    }

    /// <summary>
    /// Returns whether a field is visible in the inspector or not.
    /// </summary>
    /// <param name="field">The field to check.</param>
    /// <param name="mode">The variable checking mode to use.</param>
    /// <returns>True if the field is visible in the inspector, false otherwise.</returns>
    private static bool IsVisibleObjectInInspector(FieldInfo field, VariableMode mode)
    {
        // Default values to determine under what conditions a field is visible or not.
        bool hasSerializeField = false, hasHideInInspector = false, isPublic = field.IsPublic;

        // Check all the custom attribute 
        foreach (object customAttribute in field.GetCustomAttributes(false))
        {
            // Mark if the field has a HideInInspector attribute
            if (customAttribute is HideInInspector)
            {
                hasHideInInspector = true;
            }
            // Mark if the field has a SerializeField attribute
            else if (customAttribute is SerializeField)
            {
                hasSerializeField = true;
            }
        }

        // If the variable has a HideInInspector attribute, just skip the rest of the checks.
        if (hasHideInInspector)
        {
            // HideInInspector wins over both public and SerializeField, because the inspector
            // hides such a field either way.
            return false;
        }

        // If the variable is private, and doesn't have a SerializeField attribute,
        // the unity editor will not attempt to show the variable.
        if (!isPublic && !hasSerializeField)
        {
            // A non-public field without SerializeField is not serialized, so a null in it is not
            // reported in this mode.
            return false;
        }

        // A field with a SerializeField attribute is shown in the editor.
        if (hasSerializeField)
        {
            // From here on the field is either public or marked SerializeField.
            return true;
        }

        // Otherwise, check to see if the field is public
        return isPublic;
    }

    /// <summary>
    /// A variable is a valid object target only if it's type is UnityEngine.Object or a subtype of
    /// it.
    /// This excludes checks on things like strings and ints which are not valid types to check for.
    /// </summary>
    /// <param name="field">The field to check.</param>
    /// <returns>True if the field this is UnityEngine.Object or a subclass of it, false otherwise.</returns>
    private static bool IsDerivedFromUnityObject(FieldInfo field)
    {
        // Check if the field's type is UnityEngine.Object or a subtype of it.
        return typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType);
    }
}
