namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz mit ganzzahliger Id
    /// </summary>
    public interface IRecId
    {
        /// <summary>
        /// Nullable, so null means no id is set.
        /// </summary>
        int? Id { get; set; }
    }
}
