/*
 * Runs script code for a caller and exposes a result list. Execute takes an optional results
 * dictionary and returns a bool, while ExecuteTemp returns a dictionary.
 */
namespace ScriptEngine
{
    using System.Collections.Generic;

    public interface IScriptExecutionObject
    {
        #region Public Properties

        Dictionary<string, object> ResultList { get; }

        #endregion Public Properties

        #region Public Methods

        bool Execute(string scriptcode, object caller, Dictionary<string, object> results = null);

        Dictionary<string, object> ExecuteTemp(string scriptcode, object caller);

        #endregion Public Methods
    }
}
