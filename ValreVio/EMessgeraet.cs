/*
 * Loads an EMessgeraet record from a database row and checks its Pruefdatum. LoadProperty stores
 * each known column in the Ditem data item from the partial counterpart. InternalCheckValue adds a
 * date rule before deferring to the base class.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio {
    public partial class EMessgeraet: RecordId{
        /// <summary>
        /// Matches the CheckPrefix result against eleven columns. Each one is stored with the
        /// reader helper for its commented type, and the method returns true. Other names are
        /// passed to base.LoadProperty.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index) {
            switch (CheckPrefix(propName)) {
                case "ZWECK": // String
                    Ditem.Zweck = reader.ReadStringValue(index);
                    return true;
                case "NAME": // String
                    Ditem.Name = reader.ReadStringValue(index);
                    return true;
                case "PRUEFSTELLE": // String
                    Ditem.Pruefstelle = reader.ReadStringValue(index);
                    return true;
                case "PRUEFDATUM": // DateTime
                    Ditem.Pruefdatum = reader.TryGetDateTime(index);
                    return true;
                case "PRUEFER": // Int32
                    Ditem.Pruefer = reader.ReadIntValue(index);
                    return true;
                case "LASTCHANGEID": // Int32
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    return true;
                case "KONSTANTEN": // String
                    Ditem.Konstanten = reader.ReadStringValue(index);
                    return true;
                case "NR": // Int16
                    Ditem.Nr = reader.ReadShortValue(index);
                    return true;
                case "AKTIV": // Boolean
                    Ditem.Aktiv = reader.ReadBoolValue(index);
                    return true;
                case "TYPE": // String
                    Ditem.Type = reader.ReadStringValue(index);
                    return true;
                case "SERNO": // String
                    Ditem.Serno = reader.ReadStringValue(index);
                    return true;
                default:
                    return base.LoadProperty(reader, propName, index);
            }
        }

        /// <summary>
        /// Null always passes. Pruefdatum, matched case-insensitively, must convert to a date in
        /// the year 1940 or later; for example, 1939-06-30 fails. A conversion error, or an
        /// exception in the base check, yields false rather than throwing.
        /// </summary>
        protected override bool InternalCheckValue(object value, string paramName) {
            try {
                if (value == null) return true;

                switch (paramName.ToUpper()) {
                    case "PRUEFDATUM":
                        DateTime dt = Convert.ToDateTime(value);
                        return (dt.Year >= 1940);
                    default: return base.InternalCheckValue(value, paramName);
                }

            } catch (Exception) {
                return false;
            }
        }

    }
}
