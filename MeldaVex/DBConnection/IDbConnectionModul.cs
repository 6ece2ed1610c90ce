/*
 * Contract of a database module: it opens connections, builds provider commands and parameters,
 * reads schema, reacts to SQL errors and offers one-shot helpers that open their own connection
 * and transaction.
 */
using System;
using System.Data;
using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datenbankmodul: öffnet Verbindungen und führt Befehle aus
    /// </summary>
    public interface IDbConnectionModul
    {
        IDbConfiguration Configuration { get; }
        /// <summary>
        /// Settable from outside; while it is null, transactions draw no ids and skip the loader's
        /// post and commit hooks.
        /// </summary>
        IDbLoader DbLoader { get; set; }
        bool IsDbCorrupt { get; }
        IRecordProvider RecordProvider { get; }

        IDataConnection OpenDataConnection();
        IDataConnection OpenDataConnection(DbParams login);
        bool QuickFill(TableDescription table, IRecordList list);
        bool QuickFill<T>(TableDescription table, RecordList<T> list);
        bool QuickExecuteCommand(SqlCommand command);
        bool QuickExecuteCommand(string sql);
        object ExecuteScalar(string sql);
        bool ExecuteDbTransaction(DbWorkDelegate work);
        DataTable GetSchema(IDbConnection conn, string collectionName);
        IDbCommand CreateDbCommand(string commandText);
        IDbCommand CreateDbCommand(TableDescription td, StatementType st);
        IDataParameter CreateDbParameter(string parameterName, DbType type, int size);
        void HandleSqlError(Exception exception);
    }
}
