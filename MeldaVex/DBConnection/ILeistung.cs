namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz einer Leistung
    /// </summary>
    public interface ILeistung : IRecId, IRecBase
    {
    }
}
