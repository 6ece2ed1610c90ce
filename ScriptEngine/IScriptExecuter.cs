/*
 * Runs script code for a caller in one of two ways: filling a supplied results dictionary and
 * returning a bool, or returning a new dictionary.
 */
namespace ScriptEngine
{
    using System.Collections.Generic;

    public interface IScriptExecuter
    {
        #region Public Methods

        bool Execute(string scriptcode, object caller, Dictionary<string, object> results);

        Dictionary<string, object> Execute(string scriptcode, object caller);

        #endregion Public Methods
    }
}
