using System;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Vor dem Laden einer Liste: die Liste, die gleich geladen wird, und die Transaktion, in der sie geladen wird
    /// (die Empfänger setzen Bedingung und Parameter ihrer Tabelle)
    /// </summary>
    public class BeforeLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Neither argument is checked, so both may be null.
        /// </summary>
        public BeforeLoadEventArgs(IRecordList recList, IDataTransaction transaction)
        {
            RecList = recList;
            Transaction = transaction;
        }

        public IRecordList RecList { get; }

        /// <summary>
        /// The list is loaded inside this transaction, and handlers can use it before the select
        /// runs.
        /// </summary>
        public IDataTransaction Transaction { get; }
    }
}
