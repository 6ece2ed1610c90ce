namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz eines Auswahlkatalogs: Id, Kurz- und Langtext
    /// </summary>
    public interface IRecKennung
    {
        /// <summary>
        /// RecId returns a non-nullable int, unlike the Id properties of IRecId.
        /// </summary>
        int RecId();
        string Kurz();
        string Lang();
    }
}
