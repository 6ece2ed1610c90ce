/*
 * A selectable code-and-name record: Kennung is its key and short text, and Name is its name and
 * long text. Several column names feed each of them.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordKennung : RecordId, IRecKennung, ISelectable
{
    public string? Name { get; set; }

    public string? Kennung { get; set; }

    public string? Zusatz { get; set; }

    public override object? GetKey()
    {
        return Kennung;
    }

    public override object? GetName()
    {
        return Name;
    }

    public int RecId()
    {
        // -1 marks a record without an Id.
        return Id ?? (-1);
    }

    public string Kurz()
    {
        return Kennung!;
    }

    public string Lang()
    {
        return Name!;
    }

    public override string ToString()
    {
        return Kennung!;
    }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            // Three column names fill Kennung and three fill Name; if a query returns more than
            // one of them, the last one read wins. NULL loads as an empty string, and other values
            // are trimmed.
            case "KENNUNG":
            case "BEZEICHNUNG":
            case "KURZBEZEICHNUNG":
                Kennung = ((reader.IsDBNull(index) ? "" : reader.GetString(index).Trim()))!;
                return true;
            case "TEXT":
            case "NAME":
            case "ROUTENNAME":
                Name = ((reader.IsDBNull(index) ? "" : reader.GetString(index).Trim()))!;
                return true;
            case "ZUSATZ":
                Zusatz = ((reader.IsDBNull(index) ? "" : reader.GetString(index).Trim()))!;
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
