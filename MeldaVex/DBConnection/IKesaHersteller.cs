namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Hersteller aus dem KESA-Katalog
    /// </summary>
    public interface IKesaHersteller : IRecAnzeige
    {
        /// <summary>
        /// Id and Herstellerid are separate values, and both are read-only here.
        /// </summary>
        int? Id { get; }
        int? Herstellerid { get; }
        string Kurzbezeichnung { get; }
        string Bezeichnung { get; }
    }
}
