namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz, dessen Änderungen im Änderungsprotokoll des Geräts vermerkt werden
    /// </summary>
    public interface IRecChangeInfo : IRecBase
    {
        /// <summary>
        /// Nullable id; Objekt is read-only alongside it.
        /// </summary>
        int? Id { get; set; }
        string Objekt { get; }

        // Kurzbeschreibung des Datensatzes für die Meldung
        string GetChangeInfo();
    }
}
