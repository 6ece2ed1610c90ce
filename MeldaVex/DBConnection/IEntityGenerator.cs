namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Erzeugt die Tabellenbeschreibung (DsTable) einer Tabelle aus dem Schema der Datenbank
    /// </summary>
    public interface IEntityGenerator
    {
        /// <summary>
        /// tableName names a table in the database schema.
        /// </summary>
        DsTable CreateDsTable(string tableName);
    }
}
