namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Liste, die sich die Quelle merkt, aus der sie gefüllt wurde
    /// </summary>
    public interface IRecordListSource
    {
        /// <summary>
        /// Stores the module and table the list was filled from.
        /// </summary>
        void SetSource(IDbConnectionModul dbConn, TableDescription table);

        // ein Datensatz, der gerade in die Liste geladen wird, fragt die Liste nach externen Werten
        void AttachRecord(IRecBase rec);
    }
}
