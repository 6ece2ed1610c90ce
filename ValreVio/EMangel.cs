/*
 * Gives the EMangel record its loading, validation and display logic on top of the data item
 * defined in the partial counterpart. LoadProperty copies rows from an IDataReader into Ditem one
 * column at a time. InternalCheckValue checks the date values. StatusText and GetChangeInfo build
 * readable text from the loaded Status, Behebungsdatum and Nummer. Photo names are kept in a
 * per-instance list that LoadProperty does not fill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;


namespace ValreVio {

    public partial class EMangel: RecordId, IRecChangeInfo, IHasPartei, IFotosAttachable {
        /// <summary>
        /// Backing list for AttachedFotos. It is created together with the object, so the getter
        /// never returns null.
        /// </summary>
        List<string> attachedFotos = new List<string>();

        /// <summary>
        /// Maps the numeric Status to a German label: 0 gives "Hinweis" and 7 gives "Gelöscht". A
        /// null Status, or any value outside 0 to 7, matches no case and yields null, so callers
        /// must be ready for a null label.
        /// </summary>
        public string StatusText {

            get {
                switch (Status) {
                    case 0:
                        return "Hinweis";
                    case 1:
                        return "Aktiv";
                    case 2:
                        return "Kontrolle negativ";
                    case 3:
                        return "Mängelmldg an Kunden";
                    case 4:
                        return "Mängelmldg an Gemeinde";
                    case 5:
                        return "Behebung gemeldet";
                    case 6:
                        return "Behoben";
                    case 7:
                        return "Gelöscht";
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a one-line change summary. A prefix is added only when the record is Updated. If
        /// Behebungsdatum falls on today's calendar date, the "behoben" text is chosen; the time of
        /// day is ignored and the local clock is used. Any other date, or no date, chooses
        /// "geändert". Example: Nummer "M-7", updated, with Behebungsdatum today at 09:15, gives
        /// "Mangel behoben: M-7". Any other state returns Nummer alone.
        /// </summary>
        public virtual string GetChangeInfo () {
            if (this.UpdateState == RecordBase.UpdateStates.Updated) {
                if (this.Behebungsdatum.HasValue) { 
                    if(this.Behebungsdatum.Value.Date == DateTime.Now.Date) {
                        return "Mangel behoben: " + this.Nummer;
                    }
                }
                return "Mangel geändert: " + this.Nummer;
            }
            return this.Nummer;
        }


        /// <summary>
        /// Copies one reader column into the data item, keyed by the result of CheckPrefix on the
        /// column name. For each known column the value is read with the helper that matches the
        /// commented database type, and the method returns true. Unknown names go to the base
        /// class, and its result is returned unchanged.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index) {
            switch (CheckPrefix(propName)) {
                case "DATENSATZ": // Int32
                    Ditem.Datensatz = reader.ReadIntValue(index);
                    return true;
                case "OBJEKT": // String
                    Ditem.Objekt = reader.ReadStringValue(index);
                    return true;
                case "ERSTELLDATUM": // DateTime
                    Ditem.Erstelldatum = reader.TryGetDateTime(index);
                    return true;
                case "WARNDATUM": // DateTime
                    Ditem.Warndatum = reader.TryGetDateTime(index);
                    return true;
                case "BEHEBUNGSDATUM": // DateTime
                    Ditem.Behebungsdatum = reader.TryGetDateTime(index);
                    return true;
                case "BEANSTANDUNG": // Boolean
                    Ditem.Beanstandung = reader.ReadBoolValue(index);
                    return true;
                case "TABELLE": // Int32
                    Ditem.Tabelle = reader.ReadIntValue(index);
                    return true;
                case "ZUSATZ": // String
                    Ditem.Zusatz = reader.ReadStringValue(index);
                    return true;
                case "NUMMER": // String
                    Ditem.Nummer = reader.ReadStringValue(index);
                    return true;
                case "TEXT": // String
                    Ditem.Text = reader.ReadStringValue(index);
                    return true;
                case "LEBENSGEFAHR": // Boolean
                    Ditem.Lebensgefahr = reader.ReadBoolValue(index);
                    return true;
                case "TERMINID": // Int32
                    Ditem.Terminid = reader.ReadIntValue(index);
                    return true;
                case "PARTEIID": // Int32
                    Ditem.Parteiid = reader.ReadIntValue(index);
                    return true;
                case "LASTCHANGEID": // Int32
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    return true;
                case "STRINGFELD": // String
                    Ditem.Stringfeld = reader.ReadStringValue(index);
                    return true;
                case "LFDNR": // Int16
                    Ditem.Lfdnr = reader.ReadShortValue(index);
                    return true;
                case "MANGELID": // Int32
                    Ditem.Mangelid = reader.ReadIntValue(index);
                    return true;
                case "ERLEDIGTID": // Int32
                    Ditem.Erledigtid = reader.ReadIntValue(index);
                    return true;
                case "ERFASSUNG": // Int16
                    Ditem.Erfassung = reader.ReadShortValue(index);
                    return true;
                case "STATUS": // Int16
                    Ditem.Status = reader.ReadShortValue(index);
                    return true;
                default:
                    return base.LoadProperty(reader, propName, index);
            }
        }


        /// <summary>
        /// Rejects Erstelldatum, Warndatum and Behebungsdatum values before the year 1940. Null
        /// passes before any check. Names are matched case-insensitively through ToUpper, so
        /// "Warndatum" hits the WARNDATUM case. If Convert.ToDateTime cannot convert the value, or
        /// the base check throws, the method returns false instead of letting the exception out.
        /// Example: 1939-12-31 fails, 1940-01-01 passes.
        /// </summary>
        protected override bool InternalCheckValue(object value, string paramName) {
            try {
                if (value == null) return true;

                switch (paramName.ToUpper()) {
                    case "ERSTELLDATUM":
                        DateTime dt = Convert.ToDateTime(value);
                        return (dt.Year >= 1940);
                    case "WARNDATUM":
                        dt = Convert.ToDateTime(value);
                        return (dt.Year >= 1940);
                    case "BEHEBUNGSDATUM":
                        dt = Convert.ToDateTime(value);
                        return (dt.Year >= 1940);
                    default: return base.InternalCheckValue(value, paramName);
                }

            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so adding or removing names through this property
        /// changes the record's own list.
        /// </summary>
        public IList<string> AttachedFotos {
            get {
                return attachedFotos;
            }
        }

    }
}
