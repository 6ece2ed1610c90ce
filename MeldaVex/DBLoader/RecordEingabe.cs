/*
 * A selectable value record whose Wert serves as its name, short text, long text and string form.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordEingabe : RecordId, IRecKennung, ISelectable
{
    public string? Wert { get; set; }

    public short Typ { get; set; }

    public override object? GetName()
    {
        return Wert;
    }

    public int RecId()
    {
        // Converts the nullable Id, so a record without one gives 0 here, while RecordKennung
        // gives -1.
        return Convert.ToInt32(Id);
    }

    public string Kurz()
    {
        return Wert!;
    }

    public string Lang()
    {
        return Wert!;
    }

    public override string ToString()
    {
        return Wert!;
    }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            case "WERT":
                // NULL columns load as an empty Wert and a Typ of 0.
                Wert = reader.ReadStringValue(index, "");
                return true;
            case "TYP":
                Typ = reader.ReadShortValue(index, 0);
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
