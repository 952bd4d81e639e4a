using System.Linq;
using UnityEngine;

/// <summary>
/// A class that is responsible for handling the reporting of error messages during instantiation.
/// Because it may be necessary to log information from OnFieldValidate without getting false positive
/// errors, this class is supplied to record whether or not a member has errored once or not already.
/// This class allows the caller to have an anchor in scope for when they are logging errors, as well
/// as retain data information that is helpful for determining wether an error has already been logged or not.
/// 
/// For the purpose of this game, this class does not attempt to recover from an error, only inform the user.
/// </summary>
public class ErrorReporter
{
    /// <summary>
    /// Whether or not the error reporter has errored once.
    /// </summary>
    private bool hasErroredOnce;

    /// <summary>
    /// Runs the specified error once without fail.
    /// </summary>
    /// <param name="message">The message to check errors for.</param>
    /// <param name="context">The context of the error.</param>
    public void ErrorOnce(string message, object context = null)
    {
        // Check to see if the error has already been handled once
        if (!hasErroredOnce)
        {
            // Confirm the error has happened and has been responded to once
            hasErroredOnce = true;
            
            // If the error is errored only once, default to throwing a runtime exception for the user.
            throw new DebugUtils.RuntimeError(message);
        }
    }
}
