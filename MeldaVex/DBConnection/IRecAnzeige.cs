namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz mit einem Anzeigetext für Listen
    /// </summary>
    public interface IRecAnzeige
    {
        /// <summary>
        /// Read-only text that represents the record in lists.
        /// </summary>
        string Anzeige { get; }
    }
}
