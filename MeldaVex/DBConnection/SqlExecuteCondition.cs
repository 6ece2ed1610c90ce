/*
 * Declares a per-record bool predicate for SQL execution and a task-mode enum with four values.
 */
namespace MeldaVex.DBConnection
{
    public delegate bool SqlExecuteCondition(IRecBase record);
    public enum TaskMode
    {
        NoDecision,
        WriteXml,
        ToBeConfirmed,
        Ignore
    }
}
