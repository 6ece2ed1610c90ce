namespace JALVORO.Engine.SyncWorker
{
    /// <summary>
    /// Status eines Eintrags in LOG_TOSYNC (0 = noch zu senden). Die Bestätigung des Empfängers setzt
    /// RecordChange.LogStatusModes (7 = erledigt und gelöscht, 8, 9).
    /// </summary>
    public enum LogSyncState
    {
        /// <summary>
        /// Values written to LOG_TOSYNC.Status by WorkerWriteLogFilesPc.ApplySync.
        /// </summary>
        ACCEPTED = 1,
        NOTAPPLIED = 2,
        FATALERROR = 3
    }
}
