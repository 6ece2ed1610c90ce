/*
 * Shared base for database modules: derived classes supply the provider-specific connection,
 * commands, parameters, schema and error handling, while this class opens connections to the
 * configured database file and offers one-shot helpers. Each quick helper opens its own connection
 * and transaction, does one piece of work and disposes both, so calls share nothing. DbLoader is
 * set from outside and read by DataTransaction for ids and for its post and commit hooks.
 */
using System;
using System.Data;
using System.IO;
using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Basis der Datenbankmodule: öffnet Verbindungen zur Datenbankdatei der Konfiguration
    /// </summary>
    public abstract class DbConnectionModulBase : IDbConnectionModul
    {
        #region constructor
        protected DbConnectionModulBase(IDbConfiguration configuration)
        {
            Configuration = configuration;
        }
        #endregion

        #region properties
        public IDbConfiguration Configuration { get; }
        public IDbLoader DbLoader { get; set; }
        public bool IsDbCorrupt { get; private set; }
        /// <summary>
        /// Each read of this property creates a new provider object.
        /// </summary>
        public IRecordProvider RecordProvider => new RecordProvider(this);
        #endregion

        #region abstract
        public abstract DataTable GetSchema(IDbConnection conn, string collectionName);
        protected abstract IEntityGenerator CreateEntityGenerator(IDataConnection conn);
        /// <summary>
        /// Returns the extension that replaces the configured one, e.g. a DbFile of data.xyz with
        /// .db yields data.db.
        /// </summary>
        protected abstract string GetDbExtension(string dbFileName);
        protected abstract string GetConnectionString(DbParams login);
        protected abstract IDbConnection CreateDbConnection(string connectionString);
        /// <summary>
        /// DataTransaction only takes the text of these commands and disposes them at once.
        /// </summary>
        public abstract IDbCommand CreateDbCommand(string commandText);
        public abstract IDbCommand CreateDbCommand(TableDescription td, StatementType st);
        public abstract IDataParameter CreateDbParameter(string parameterName, DbType type, int size);
        /// <summary>
        /// Called after a transaction has logged an error.
        /// </summary>
        public abstract void HandleSqlError(Exception exception);
        #endregion

        #region connections
        public IDataConnection OpenDataConnection()
        {
            return OpenDataConnection(Configuration.DbParams);
        }

        public IDataConnection OpenDataConnection(DbParams login)
        {
            // The file name is given the module's extension, and its folder is created if missing
            // before the connection opens.
            var dbFile = Path.ChangeExtension(login.DbFile, GetDbExtension(login.DbFile));
            Directory.CreateDirectory(Path.GetDirectoryName(dbFile));
            // Only DbFile and Password are passed on to the connection string.
            var conn = CreateDbConnection(GetConnectionString(new DbParams { DbFile = dbFile, Password = login.Password }));
            conn.Open();
            // The returned DataConnection owns the opened connection; disposing it disposes the
            // connection.
            return new DataConnection(this, conn);
        }

        public DsTable CreateDsTable(string tableName)
        {
            using (var conn = OpenDataConnection())
            {
                // A connection is opened only for the generator and disposed once the table
                // description is built.
                return CreateEntityGenerator(conn).CreateDsTable(tableName);
            }
        }

        protected void SetDbCorrupt()
        {
            IsDbCorrupt = true;
        }
        #endregion

        #region quick access
        public bool QuickFill(TableDescription table, IRecordList list)
        {
            // Reads with ReadCommitted instead of the default Serializable and without a
            // transaction number; disposing the transaction commits it.
            using (var conn = OpenDataConnection())
            using (var trans = new DataTransaction((DataConnection)conn, false, IsolationLevel.ReadCommitted))
            {
                return trans.Fill(table, list);
            }
        }

        public bool QuickFill<T>(TableDescription table, RecordList<T> list)
        {
            return QuickFill(table, (IRecordList)list);
        }

        public bool QuickExecuteCommand(SqlCommand command)
        {
            // With useQueue false the command runs at once, and its result chooses between Commit
            // and Rollback.
            return ExecuteDbTransaction(trans => trans.ExecuteCommand(command, false));
        }

        public bool QuickExecuteCommand(string sql)
        {
            return QuickExecuteCommand(new SqlCommand(sql));
        }

        public object ExecuteScalar(string sql)
        {
            using (var conn = OpenDataConnection())
            using (var trans = conn.GetDataTransaction(false))
            {
                // Goes through the SQL overload, so integer results come back as int when they fit
                // and DBNull as null.
                return trans.ExecuteScalar(sql);
            }
        }

        /// <summary>
        /// Führt die Arbeit in einer Transaktion aus: bestätigt bei Erfolg, sonst zurückrollen
        /// </summary>
        public bool ExecuteDbTransaction(DbWorkDelegate work)
        {
            using (var conn = OpenDataConnection())
            using (var trans = conn.GetDataTransaction(false))
            {
                // The result is Commit's own, so a commit refused by the loader also yields false.
                if (work(trans))
                    return trans.Commit();
                trans.Rollback();
                return false;
            }
        }
        #endregion
    }
}
