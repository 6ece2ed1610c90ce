namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz einer Feuerstätte
    /// </summary>
    public interface IFeuerstaette : IRecId, IRecBase
    {
    }
}
