/*
 * Read-only catalog entry with name and manufacturer that can be shown in lists and selected.
 */
namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Eintrag des KESA-Katalogs
    /// </summary>
    public interface IKesa : IRecAnzeige, LorleVel.ISelectable
    {
        int? Id { get; }
        string Bezeichnung { get; }
        int? Herstellerid { get; }
    }
}
