namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz einer Aufgabe
    /// </summary>
    public interface IAufgaben : IRecId, IRecBase
    {
    }
}
