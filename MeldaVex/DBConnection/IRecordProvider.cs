namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Erzeugt die Liste der Datensätze zu einer Tabellenbeschreibung
    /// </summary>
    public interface IRecordProvider
    {
        /// <summary>
        /// Returns the list that fits the table description.
        /// </summary>
        IRecordList GetRecordList(TableDescription table);
    }
}
