/*
 * Runs reads and writes of records inside one database transaction, begun in the constructor on
 * the connection's ADO.NET connection. Fill, Refresh and ExecuteScalar build their commands
 * through PrepareCommand, which takes the module's command text and binds each @name found in the
 * SQL. PostUpdates picks the statements for a record's UpdateState and runs them at once, while
 * ExecuteCommand may hold commands in a queue while queuing is on. Commit first writes the queue,
 * then lets the loader veto, and only then commits; a failure rolls back and clears the queue.
 * Afterwards the transaction field is null and the object is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Transaktion einer Datenverbindung: liest Tabellen in Datensatzlisten und schreibt Datensätze
    /// </summary>
    public class DataTransaction : IWorkingDataTransaction
    {
        #region fields
        private static readonly Regex ParamRegex = new Regex("@[A-Za-z_][A-Za-z0-9_]*");
        private readonly DataConnection connection;
        /// <summary>
        /// Null once Commit or Rollback has finished; IsOpen, Commit, Rollback and Dispose all test
        /// it.
        /// </summary>
        private IDbTransaction transaction;
        /// <summary>
        /// Holds commands that ExecuteCommand deferred while queuing was on; Commit writes them in
        /// order and Rollback discards them.
        /// </summary>
        private readonly SqlCommandQueue queue = new SqlCommandQueue();
        private bool queuing;
        /// <summary>
        /// Stays null until a number is needed, unless usecount asked for one in the constructor.
        /// </summary>
        private int? transId;
        #endregion

        #region constructor
        // isolation ReadCommitted: a transaction that only reads takes no write lock at its begin (SQLite: BEGIN DEFERRED),
        // so it may read while another connection writes
        public DataTransaction(DataConnection connection, bool usecount, IsolationLevel isolation = IsolationLevel.Serializable)
        {
            this.connection = connection;
            transaction = connection.Connection.BeginTransaction(isolation);
            // With usecount the number is drawn now; without a loader it stays null, and the
            // TransId getter tries again on first read.
            if (usecount)
                transId = DbConn.DbLoader?.GetNextId(this);
        }
        #endregion

        #region properties
        public IDataConnection Connection => connection;
        public DbErrorHandler ErrorHandler { get; } = new DbErrorHandler();
        public Exception LastException => ErrorHandler.LastException;
        public bool WriteCommandQueue { get; private set; }
        public bool UpdatesPending { get; private set; }
        public bool IsOpen => transaction != null;

        // Transaktionsnummer aus dem Id-Bereich des Geräts
        public int TransId
        {
            get
            {
                // Without a loader the id becomes 0 and is cached, so later reads keep returning 0
                // even if a loader is set afterwards.
                if (transId == null)
                    transId = DbConn.DbLoader?.GetNextId(this) ?? 0;
                return transId.Value;
            }
        }

        private IDbConnectionModul DbConn => connection.DbConn;
        #endregion

        #region read
        public bool Fill(TableDescription table, IRecordList list)
        {
            return InternalFill(table, list, null);
        }

        public bool Fill<T>(TableDescription table, RecordList<T> list, Action<T> onLoad)
        {
            return InternalFill(table, list, rec => onLoad?.Invoke((T)rec));
        }

        private bool InternalFill(TableDescription table, IRecordList list, Action<IRecBase> onLoad)
        {
            // The list hears about the load before its source is set and before any row is read.
            list.DoBeforeLoad(list, this);
            if (list is IRecordListSource source)
                source.SetSource(DbConn, table);
            // Without an explicit record type the list's first generic argument is used, e.g.
            // RecordList<Foo> yields Foo; rows are created through Activator, so that type needs a
            // public parameterless constructor.
            var recordType = table.RecordType ?? list.GetType().GetGenericArguments().FirstOrDefault();
            // Index 0 holds the main table itself and its sub-tables follow; the whole array goes
            // to each record's LoadFromReader so it can split the row's columns.
            var subTables = table.SubTables == null ? null : new[] { table }.Concat(table.SubTables.Values).ToArray();
            try
            {
                // Parameters are found in SelectQuery, while the command text itself comes from
                // the module. Example for the sub-table start: with result columns Id, Name, NR
                // and a FirstFieldName of "nr", FirstFieldIndex becomes 2; with no matching column
                // it is -1.
                using (var cmd = PrepareCommand(DbConn.CreateDbCommand(table, StatementType.Select), table.SelectQuery, table.Parameters, null))
                using (var reader = cmd.ExecuteReader())
                {
                    // die Unter-Tabellen beginnen an der Spalte ihres ersten Feldes (FirstFieldName)
                    if (subTables != null)
                        foreach (var subTable in subTables.Skip(1).Where(t => !string.IsNullOrEmpty(t.FirstFieldName)))
                            subTable.FirstFieldIndex = Enumerable.Range(0, reader.FieldCount)
                                .FirstOrDefault(i => string.Equals(reader.GetName(i), subTable.FirstFieldName, StringComparison.OrdinalIgnoreCase), -1);
                    while (reader.Read())
                    {
                        var rec = (IRecBase)Activator.CreateInstance(recordType);
                        rec.Table = table;
                        // Table, list and the list's attachment are set before LoadFromReader, so
                        // the record can reach them while its values are read; onLoad runs only
                        // after the record is in the list.
                        rec.RecordList = list;
                        (list as IRecordListSource)?.AttachRecord(rec);
                        rec.LoadFromReader(reader, subTables);
                        list.Add(rec);
                        onLoad?.Invoke(rec);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Records read before the failure remain in the list; the error is logged and
                // handed to the module, then rethrown unless the table ignores fill errors, in
                // which case false is returned.
                ErrorHandler.WriteError(ex);
                DbConn.HandleSqlError(ex);
                if (!table.IgnoreFillErrors)
                    throw;
                return false;
            }
        }

        public object ExecuteScalar(string sql)
        {
            using (var cmd = PrepareCommand(DbConn.CreateDbCommand(sql), sql, null, null))
            {
                var value = cmd.ExecuteScalar();
                // Integer results may arrive as long; one that fits an int is narrowed, e.g. 5L
                // becomes 5 while 5000000000L stays long, and DBNull becomes null. Errors are not
                // caught here and reach the caller.
                if (value is long l && l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
                return value is DBNull ? null : value;
            }
        }

        /// <summary>
        /// Same conversion as the SQL overload, but text and parameters come from the table's
        /// select query.
        /// </summary>
        public object ExecuteScalar(TableDescription table)
        {
            using (var cmd = PrepareCommand(DbConn.CreateDbCommand(table, StatementType.Select), table.SelectQuery, table.Parameters, null))
            {
                var value = cmd.ExecuteScalar();
                if (value is long l && l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
                return value is DBNull ? null : value;
            }
        }

        public bool Refresh(IRecBase record)
        {
            var table = record.Table;
            // ein Datensatz ohne Tabelle (etwa aus den Eigenschaften eines Dokuments) hat nichts nachzulesen
            if (table == null)
                return false;
            // eine Auswahl, die ihre Bedingung schon trägt (etwa das Objekt nach Nummer und Jahr), wird so nachgelesen
            string sql = string.IsNullOrEmpty(table.RefreshCondition) && (table.SqlSelect?.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) ?? -1) >= 0
                ? table.SqlSelect : table.RefreshQuery;
            // The record is passed along, so each @name in the refresh SQL takes the record's own
            // value first, e.g. @Id from its Id. Only the first row is loaded; with no row the
            // result is false and LoadFromReader is not called.
            using (var cmd = PrepareCommand(DbConn.CreateDbCommand(sql), sql, table.Parameters, record))
            using (var reader = cmd.ExecuteReader())
            {
                if (!reader.Read())
                    return false;
                record.LoadFromReader(reader, null);
                return true;
            }
        }
        #endregion

        #region write
        public bool ExecuteCommand(SqlCommand command)
        {
            // Follows the current queuing state, so the command is queued whenever queuing is
            // enabled.
            return ExecuteCommand(command, queuing);
        }

        public bool ExecuteCommand(SqlCommand command, bool useQueue)
        {
            // A skipped command counts as success without touching the database.
            if (command.Skip)
                return true;
            // A queued command reports true before it has run, and any error only surfaces in
            // Commit; OmitCommandQueue forces immediate execution even while queuing.
            if (useQueue && queuing && !command.OmitCommandQueue)
            {
                queue.SqlCommands.Add(command);
                return true;
            }
            try
            {
                using (var cmd = PrepareCommand(DbConn.CreateDbCommand(command.Sql), command.Sql, command.Parameters, null))
                {
                    cmd.ExecuteNonQuery();
                }
                UpdatesPending = true;
                return true;
            }
            catch (Exception ex)
            {
                // The command is marked and IgnoreError decides the result: with it set, a failed
                // command still reports true and Commit carries on.
                command.CausedError = true;
                ErrorHandler.WriteError(ex);
                DbConn.HandleSqlError(ex);
                return command.IgnoreError;
            }
        }

        public bool PostUpdates(IRecBase record)
        {
            return PostUpdates(record.Table, record);
        }

        /// <summary>
        /// Schreibt einen Datensatz mit den Befehlen seiner Tabelle für seinen UpdateState
        /// </summary>
        public bool PostUpdates(TableDescription table, IRecBase record)
        {
            // A record without pending changes needs no statement and counts as written.
            if (record.UpdateState == RecordBase.UpdateStates.None)
                return true;
            try
            {
                // The record can veto before any SQL runs.
                if (!record.DoBeforePost(this))
                    return false;
                foreach (var exec in GetChangeSql(table, record))
                {
                    // Statements run one after another and never through the queue; each binds
                    // @names from the record first and the table's parameters second.
                    using (var cmd = PrepareCommand(DbConn.CreateDbCommand(exec.Command), exec.Command, table.Parameters, record))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                UpdatesPending = true;
                // The loader's and then the record's after-post hooks run once the SQL has
                // executed; a false from either returns false, but the executed statements remain
                // in the transaction for Commit or Rollback to settle.
                if (DbConn.DbLoader != null && !DbConn.DbLoader.DoAfterPost(table, record, this))
                    return false;
                if (!record.DoAfterPost(this))
                    return false;
                // A deleted record leaves its list, and Cancel is reached, only when every earlier
                // step succeeded.
                if (record.UpdateState == RecordBase.UpdateStates.Deleted)
                    record.RecordList?.RemoveItem(record);
                record.Cancel();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged together with the record, handed to the module and turned
                // into false; Cancel is not called on this path.
                ErrorHandler.WriteError(ex, record);
                DbConn.HandleSqlError(ex);
                return false;
            }
        }

        private IEnumerable<SqlExecute> GetChangeSql(TableDescription table, IRecBase record)
        {
            // The table's generator takes over when auto generation is on; a null result means no
            // statements.
            if (table.AutoGenerateChangeSql && table.SqlGenerator != null)
                return table.SqlGenerator.GetChangeSql(record) ?? Enumerable.Empty<SqlExecute>();
            // UpdateOrInsert uses the statements registered for Updated.
            var state = record.UpdateState == RecordBase.UpdateStates.UpdateOrInsert ? RecordBase.UpdateStates.Updated : record.UpdateState;
            // Example: a Deleted record with two Deleted entries of Order 2 and 1 whose conditions
            // pass runs Order 1 first; an entry whose ConditionDelegate returns false is left out.
            return table.SqlExecute.Where(p => p.State == state && (p.ConditionDelegate == null || p.ConditionDelegate(record)))
                .OrderBy(p => p.Order).ToList();
        }

        // bindet die im Befehl genannten Parameter: Wert aus dem Datensatz, sonst aus der Parameterliste
        // der Befehl des Moduls wird auf der Verbindung dieser Transaktion ausgeführt
        private IDbCommand PrepareCommand(IDbCommand moduleCommand, string sql, IEnumerable<SqlParameterData> parameters, IRecBase record)
        {
            // Only the module command's text is reused: a fresh command is created on this
            // connection so it can join this transaction, and the module command is disposed.
            var cmd = connection.Connection.CreateCommand();
            cmd.CommandText = moduleCommand.CommandText;
            moduleCommand.Dispose();
            cmd.Transaction = transaction;
            var list = parameters?.ToList() ?? new List<SqlParameterData>();
            // Each distinct @name is bound once, compared case-insensitively, so @Id and @ID give
            // one parameter; list entries the SQL does not name are not added.
            foreach (var name in ParamRegex.Matches(sql ?? "").Cast<Match>().Select(m => m.Value).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var data = list.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                // The record's value wins; null there falls back to the list, and null in both
                // binds DBNull. The record is asked with the name minus its @.
                var value = (record != null ? record.GetValueIC(name.Substring(1)) : null) ?? data?.Value;
                var isBool = value is bool;
                // Booleans are written as the text J or N and are always bound as String.
                if (value is bool b)
                    value = b ? "J" : "N";
                // Example: @Id with record value 7 and no list entry starts as String, then
                // becomes Object because 7 is not a string; @Name with "Ofen" stays String.
                var type = isBool ? DbType.String : data?.DataTyp ?? DbType.String;
                // eine Zahl oder ein Datum bleibt, was es ist, und wird nicht zum Text der Kultur des Geräts
                if (type == DbType.String && value != null && !(value is string))
                    type = DbType.Object;
                // Size 0 is used when the list gives none.
                var p = DbConn.CreateDbParameter(name, type, data?.Size ?? 0);
                p.Value = value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
        #endregion

        #region queue
        public bool DisableQueuing()
        {
            // Returns the previous state so a caller can restore it with EnableQueuing(old).
            var old = queuing;
            queuing = false;
            return old;
        }

        public void EnableQueuing(bool enabled)
        {
            queuing = enabled;
        }
        #endregion

        #region commit
        public bool Commit()
        {
            // A closed transaction cannot commit and reports false.
            if (transaction == null)
                return false;
            try
            {
                // Marks the time in which queued commands are being written; the finally block
                // resets it on every exit.
                WriteCommandQueue = true;
                foreach (var command in queue.SqlCommands)
                {
                    // Queued commands run directly in the order they were queued; the first
                    // failure without IgnoreError rolls back everything, which also empties the
                    // queue.
                    if (!ExecuteCommand(command, false))
                    {
                        Rollback();
                        return false;
                    }
                }
                queue.SqlCommands.Clear();
                WriteCommandQueue = false;
                // The loader may still refuse after all commands are written, which rolls back the
                // whole transaction.
                if (DbConn.DbLoader != null && !DbConn.DbLoader.DoBeforeCommit(this))
                {
                    Rollback();
                    return false;
                }
                // The transaction is released only after the commit succeeded, which turns IsOpen
                // false.
                transaction.Commit();
                transaction.Dispose();
                transaction = null;
                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.WriteError(ex);
                DbConn.HandleSqlError(ex);
                // Any exception, including one from the provider's commit, is logged and leads to
                // a rollback and false.
                Rollback();
                return false;
            }
            finally
            {
                WriteCommandQueue = false;
            }
        }

        public void Rollback()
        {
            // Calling Rollback twice, or after Commit, does nothing.
            if (transaction == null)
                return;
            try
            {
                transaction.Rollback();
            }
            finally
            {
                // Runs even if the provider's rollback throws, so the object ends closed with an
                // empty queue while the exception still propagates.
                transaction.Dispose();
                transaction = null;
                queue.SqlCommands.Clear();
            }
        }

        public void Dispose()
        {
            // A transaction still open at disposal is committed with its queued commands, and the
            // result of that commit is discarded.
            if (transaction != null)
                Commit();
        }
        #endregion
    }
}
