namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatz, der zu einem Objekt gehört und zur Auswahl angezeigt wird
    /// </summary>
    public interface IRecObjekt : IRecId, IRecAnzeige, IRecBase, LorleVel.ISelectable
    {
        /// <summary>
        /// Read-only; through ISelectable the record can also be selected.
        /// </summary>
        string Objekt { get; }
    }
}
