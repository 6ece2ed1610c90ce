using System;
using System.Data;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Geöffnete Verbindung zur Datenbank
    /// </summary>
    public interface IDataConnection : IDisposable
    {
        /// <summary>
        /// The ADO.NET connection underneath; DbConn is the database module this connection belongs
        /// to.
        /// </summary>
        IDbConnection Connection { get; }
        IDbConnectionModul DbConn { get; }

        // usecount: die Transaktion zählt für die Transaktionsnummern des Geräts und nimmt ihre Nummer beim Öffnen;
        // eine Transaktion, die nicht zurückgerollt wurde, wird beim Dispose bestätigt
        IDataTransaction GetDataTransaction(bool usecount);
        /// <summary>
        /// Close is a separate call from Dispose, which comes through IDisposable.
        /// </summary>
        void Close();
    }
}
