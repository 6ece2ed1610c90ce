namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datenteil eines Datensatzes mit ganzzahliger Id
    /// </summary>
    public interface IDiID
    {
        /// <summary>
        /// Nullable, so null means no id is set.
        /// </summary>
        int? Id { get; set; }
    }
}
