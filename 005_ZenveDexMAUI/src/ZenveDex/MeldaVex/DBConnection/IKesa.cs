namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Eintrag des KESA-Katalogs
    /// </summary>
    public interface IKesa
    {
        int? Id { get; set; }
        string Bezeichnung { get; set; }
        string Kurzbezeichnung { get; set; }
    }
}
