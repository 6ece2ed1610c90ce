/*
 * Name and address fields that a record exposes for reading and writing, split into salutation,
 * title, first name, three name lines and postal parts.
 */
namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Name und Anschrift einer Person
    /// </summary>
    public interface IRecAnschrift
    {
        string Anrede { get; set; }
        string Titel { get; set; }
        string Vorname { get; set; }
        string Name1 { get; set; }
        string Name2 { get; set; }
        string Name3 { get; set; }
        string Strasse { get; set; }
        string Hausnr { get; set; }
        string Plz { get; set; }
        string Ort { get; set; }
    }
}
