namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz, der Hersteller und Typ aus dem KESA-Katalog übernimmt
    /// </summary>
    public interface IKesaReceiver
    {
        /// <summary>
        /// Both ids are nullable and settable, so a record can hold neither.
        /// </summary>
        int? Kesaherstellerid { get; set; }
        int? Kesatypid { get; set; }
    }
}
