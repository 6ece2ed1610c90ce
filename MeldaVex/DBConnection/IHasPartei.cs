namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz, der einer Partei zugeordnet sein kann
    /// </summary>
    public interface IHasPartei
    {
        /// <summary>
        /// Null when the record belongs to no party.
        /// </summary>
        int? Parteiid { get; set; }
    }
}
