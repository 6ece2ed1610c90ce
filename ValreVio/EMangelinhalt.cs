/*
 * Fills an EMangelinhalt record from a database row. LoadProperty is called with one column at a
 * time and stores the value in the Ditem data item declared in the partial counterpart; columns it
 * does not recognise are left to the base class.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio {
    public partial class EMangelinhalt: RecordId{
        /// <summary>
        /// Dispatches on the CheckPrefix result for the column name. Each of the twenty known
        /// columns is read with the helper for its commented type (Int16 through ReadShortValue,
        /// Boolean through ReadBoolValue), and the method returns true. Any other name falls
        /// through to base.LoadProperty, whose result is returned as is.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index) {
            switch (CheckPrefix(propName)) {
                case "NUMMER": // String
                    Ditem.Nummer = reader.ReadStringValue(index);
                    return true;
                case "TITEL": // String
                    Ditem.Titel = reader.ReadStringValue(index);
                    return true;
                case "INHALT": // String
                    Ditem.Inhalt = reader.ReadStringValue(index);
                    return true;
                case "VORSCHLAG": // String
                    Ditem.Vorschlag = reader.ReadStringValue(index);
                    return true;
                // GRUPPE and FRIST are Int16 columns and are stored in nullable shorts.
                case "GRUPPE": // Int16
                    Ditem.Gruppe = reader.ReadShortValue(index);
                    return true;
                case "FRIST": // Int16
                    Ditem.Frist = reader.ReadShortValue(index);
                    return true;
                case "FEUERBESCHAU": // Boolean
                    Ditem.Feuerbeschau = reader.ReadBoolValue(index);
                    return true;
                case "LASTCHANGEID": // Int32
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    return true;
                // SORTNR is read as a string while SORTIERUNG is read as an Int32, so ordering by
                // Sortnr compares text: "10" comes before "9".
                case "SORTNR": // String
                    Ditem.Sortnr = reader.ReadStringValue(index);
                    return true;
                case "GESETZ": // String
                    Ditem.Gesetz = reader.ReadStringValue(index);
                    return true;
                case "MOBILE": // Boolean
                    Ditem.Mobile = reader.ReadBoolValue(index);
                    return true;
                case "KATALOGID": // Int32
                    Ditem.Katalogid = reader.ReadIntValue(index);
                    return true;
                case "BEFUND": // Boolean
                    Ditem.Befund = reader.ReadBoolValue(index);
                    return true;
                case "KATEGORIE": // String
                    Ditem.Kategorie = reader.ReadStringValue(index);
                    return true;
                case "HINWEIS": // Boolean
                    Ditem.Hinweis = reader.ReadBoolValue(index);
                    return true;
                case "ZUORDNUNG": // String
                    Ditem.Zuordnung = reader.ReadStringValue(index);
                    return true;
                case "TEXTCHKLISTE": // String
                    Ditem.Textchkliste = reader.ReadStringValue(index);
                    return true;
                case "FILTERCHKLISTE": // String
                    Ditem.Filterchkliste = reader.ReadStringValue(index);
                    return true;
                case "SORTIERUNG": // Int32
                    Ditem.Sortierung = reader.ReadIntValue(index);
                    return true;
                case "AKTIV": // Boolean
                    Ditem.Aktiv = reader.ReadBoolValue(index);
                    return true;
                default:
                    return base.LoadProperty(reader, propName, index);
            }
        }

    }
}
