/*
 * Names four block kinds: none, if, else and while.
 */
namespace ScriptEngine
{
    using ScriptEngine.FunctionHandlers;

    public enum ConditionType
    {
        None, If, Else, While
    }
}
