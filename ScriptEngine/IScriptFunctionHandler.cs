/*
 * Handles a named script function call, returning a bool and passing its value back through an out
 * parameter.
 */
namespace ScriptEngine
{
    public interface IScriptFunctionHandler
    {
        #region Public Methods

        bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result);

        #endregion Public Methods
    }
}
