namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz eines Rauchfangs
    /// </summary>
    public interface IRauchfang : IRecId, IRecBase
    {
    }
}
