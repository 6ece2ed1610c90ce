/*
 * Pairs an opened ADO.NET connection with the module that opened it. Each call to
 * GetDataTransaction begins a new transaction on that same connection, while Close and Dispose
 * pass straight through to the connection.
 */
using System.Data;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Geöffnete Verbindung des Datenbankmoduls
    /// </summary>
    public class DataConnection : IDataConnection
    {
        public DataConnection(IDbConnectionModul dbConn, IDbConnection connection)
        {
            DbConn = dbConn;
            Connection = connection;
        }

        public IDbConnection Connection { get; }
        public IDbConnectionModul DbConn { get; }

        public IDataTransaction GetDataTransaction(bool usecount)
        {
            return new DataTransaction(this, usecount);
        }

        public void Close()
        {
            Connection.Close();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
