namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Termin in Bearbeitung: Termintyp und die Verweise auf Termin, Erledigung, Aufgabe und Referenz
    /// </summary>
    public interface IRecTe : IRecBase
    {
        /// <summary>
        /// Termintyp and all four ids below are nullable.
        /// </summary>
        short? Termintyp { get; set; }
        int? Terminid { get; set; }
        int? Erledigtid { get; set; }
        int? Aufgabenid { get; set; }
        int? Referenzid { get; set; }
    }
}
