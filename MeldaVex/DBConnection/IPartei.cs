namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz einer Partei
    /// </summary>
    public interface IPartei : IRecId, IRecBase
    {
    }
}
