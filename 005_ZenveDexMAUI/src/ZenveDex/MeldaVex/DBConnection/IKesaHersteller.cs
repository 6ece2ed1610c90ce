namespace MeldaVex.DBConnection
{
    /// <summary>
    /// KESA-Eintrag, der einem Hersteller zugeordnet ist
    /// </summary>
    public interface IKesaHersteller
    {
        int? Herstellerid { get; set; }
    }
}
