using System;
using System.Data;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Geöffnete Verbindung zur Datenbank
    /// </summary>
    public interface IDataConnection : IDisposable
    {
        IDbConnection Connection { get; }
        IDbConnectionModul DbConn { get; }

        // autoCommit: die Transaktion wird beim Dispose bestätigt, sonst zurückgerollt
        IDataTransaction GetDataTransaction(bool autoCommit);
        void Close();
    }
}
