
/*
 * Carries one SQL text with the update state it belongs to, an ordering number and an optional
 * condition delegate; it only stores these values.
 */
namespace MeldaVex.DBConnection
{
    public class SqlExecute
    {
        /// <summary>
        /// Leaves Command and ConditionDelegate null and Order 0 until the setters are used.
        /// </summary>
        public SqlExecute()
        {
        }

        public SqlExecute(string command, RecordBase.UpdateStates state, int order = 0)
        {
            Command = command;
            State = state;
            Order = order;
        }

        public SqlExecute(string command, RecordBase.UpdateStates state, int order, SqlExecuteCondition conditionDelegate)
        {
            Command = command;
            State = state;
            Order = order;
            ConditionDelegate = conditionDelegate;
        }

        public RecordBase.UpdateStates State { get; set; }
        public string Command { get; set; }
        public int Order { get; set; }
        public SqlExecuteCondition ConditionDelegate { get; set; }
    }


}
