/*
 * Contract for one transaction on an open connection: reading tables into record lists, single
 * values and record refreshes, writing records and commands with an optional queue, and ending
 * with Commit or Rollback.
 */
using System;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Transaktion auf einer geöffneten Datenverbindung
    /// </summary>
    public interface IDataTransaction : IDisposable
    {
        /// <summary>
        /// A number from the loader's id range, drawn at the latest on first read.
        /// </summary>
        int TransId { get; }
        DbErrorHandler ErrorHandler { get; }
        // der letzte Fehler der Transaktion
        Exception LastException { get; }
        // Befehle werden gerade aus der Warteschlange geschrieben
        bool WriteCommandQueue { get; }
        bool UpdatesPending { get; }

        bool Fill(TableDescription table, IRecordList list);
        /// <summary>
        /// onLoad is called for each record after it has joined the list.
        /// </summary>
        bool Fill<T>(TableDescription table, RecordList<T> list, Action<T> onLoad = null);
        object ExecuteScalar(string sql);
        object ExecuteScalar(TableDescription table);
        bool ExecuteCommand(SqlCommand command);
        bool ExecuteCommand(SqlCommand command, bool useQueue);
        bool PostUpdates(TableDescription table, IRecBase record);
        bool PostUpdates(IRecBase record);
        bool Refresh(IRecBase record);
        bool DisableQueuing();
        void EnableQueuing(bool enabled);
        bool Commit();
        void Rollback();
    }
}
