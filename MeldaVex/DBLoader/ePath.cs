namespace MeldaVex.DBLoader
{
    // Arbeitsverzeichnisse im Datenpfad: LOG, TMP, ERR, DAT und BAK
    public enum ePath
    {
        /// <summary>
        /// Implicit values 0 to 4 follow declaration order, so inserting a member shifts every
        /// member after it.
        /// </summary>
        Logs,
        Temp,
        Errors,
        Data,
        Backup
    }
}
