/*
 * Runs a named function with the execution object, caller and arguments, returning its value
 * directly.
 */
namespace ScriptEngine
{
    public interface IScriptFunctionHolder
    {
        #region Public Methods

        object Execute(IScriptExecutionObject scriptExecuter, string function, object caller, object[] parameter);

        #endregion Public Methods
    }
}
