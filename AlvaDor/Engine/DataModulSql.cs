/*
 * Runs a SQL statement on a new connection and transaction and shows the outcome as RecordFields
 * rows in Ergebnis, which is cleared on every call. If the statement starts with SELECT, the
 * result rows are filled into Ergebnis. Any other statement is executed, and one row with the
 * field "Ergebnis" holds its boolean result.
 */
using System.Collections.Generic;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace AlvaDor.Engine
{
    public class DataModulSql : DataModulBase, IDetail<RecordFields>
    {
        private readonly TableCollection tableDefinition = new Tables.TablesLogin();


        public DataModulSql(DbController cont) : base(cont)
        {
            Ergebnis = new RecordList<RecordFields>();
        }

        public RecordList<RecordFields> Ergebnis { get; }


        #region IDetail<RecSql> Members

        public IList<RecordFields> GetDetailList()
        {
            return Ergebnis;
        }

        public bool ExecuteCommand(string sql)
        {
            using (var conn = DbConn.OpenDataConnection())
            using (var transaction = conn.GetDataTransaction(false))
            {
                Ergebnis.Clear();

                // The test ignores case but does not trim, so " select ..." with a leading space
                // takes the command path.
                if (sql.ToUpper().StartsWith("SELECT"))
                {
                    var table = tableDefinition.GetTableDescription("SQL");
                    table.SqlSelect = sql;
                    table.IgnoreFillErrors = true;
                    if (transaction.Fill(table, Ergebnis))
                        return true;
                    // When the fill fails, one row with Ergebnis "False" is added so callers still
                    // get a result row.
                    Ergebnis.Add(new RecordFields { Fields = { new DataField() { Name = "Ergebnis", Value = false.ToString() } } });
                    return false;
                }

                var command = new SqlCommand(sql);
                var record = new RecordFields();
                var result = transaction.ExecuteCommand(command, false);
                // The bool is written as text, "True" or "False".
                record.Fields.Add(new DataField() { Name = "Ergebnis", Value = result.ToString() });
                Ergebnis.Add(record);
                return result;
            }
        }


        public void DoOnSaveChainedRecord(IRecBase foreignRec, IDataTransaction transaction)
        {
            return;
        }

        #endregion IDetail<RecSql> Members
    }
}
