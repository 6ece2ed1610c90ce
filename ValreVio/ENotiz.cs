/*
 * Represents one note record in a lazily created DiNotiz: its text, an optional image, a reference
 * to a table and record, dates and an acknowledgement flag. The constructor stamps the creation
 * time. Properties forward reads to the item and route writes through SetPropValue, and
 * LoadProperty overwrites the item's fields from a data reader by upper-case column key. No value
 * checks are overridden here.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Notiz ist der vor Ort eingegebene Text. Der Kunden Geändert wird mit (M) markiert
    /// </summary>
    public class ENotiz : RecordId
    {
        //Data is represented by the following internal item of data
        private DiNotiz ditem;
        /// <summary>
        /// First access creates the item and later accesses reuse it, and the constructor relies on
        /// this to write its defaults.
        /// </summary>
        public DiNotiz Ditem
        {
            get
            {
                return ditem ?? (ditem = CreateDataItem() as DiNotiz);
            }
        }

        protected override DiBase CreateDataItem()
        {
            return new DiNotiz();
        }

        /// <summary>
        /// The id lives in the data item alongside Datensatz and Tabelle.
        /// </summary>
        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Defaults go straight into Ditem without SetPropValue. Datensatz and Typ start at 0, and
        /// Quittiert keeps the bool default of false.
        /// </summary>
        public ENotiz()
        {
            Ditem.Datensatz = 0;

            // DateTime.Now gives the local time at construction. When a record is loaded, the
            // ERSTELLDATUM case replaces it with whatever TryGetDateTime returns for that column.
            Ditem.Erstelldatum = DateTime.Now;

            Ditem.Typ = 0;
        }
             
        #region PropertyDefinition

        /// <summary>
        /// Aktueller Datensatz auf den sich Notiz bezieht
        /// </summary>
        public int? Datensatz
        {
            get  { return Ditem.Datensatz; }
            set { Ditem.Datensatz = SetPropValue("Datensatz", Ditem.Datensatz, value); }
        }
        /// <summary>
        /// Textzeile zum Anzeigen
        /// </summary>
        public string Inhalt
        {
            get  { return Ditem.Inhalt; }
            set { Ditem.Inhalt = SetPropValue("Inhalt", Ditem.Inhalt, value); }
        }
        /// <summary>
        /// Bild
        /// </summary>
        public byte[] Bild
        {
            get  { return Ditem.Bild; }
            // The byte array is handed to SetPropValue as a reference like any other value, and
            // this class makes no copy of it.
            set { Ditem.Bild = SetPropValue("Bild", Ditem.Bild, value); }
        }
        /// <summary>
        /// Tabelle
        /// </summary>
        public int? Tabelle
        {
            get  { return Ditem.Tabelle; }
            // Tabelle and Datensatz together identify the table and record a note refers to, while
            // Objekt holds a descriptive name for that table.
            set { Ditem.Tabelle = SetPropValue("Tabelle", Ditem.Tabelle, value); }
        }
        /// <summary>
        /// Beschreibung der NotizTabelle, Name
        /// </summary>
        public string Objekt
        {
            get  { return Ditem.Objekt; }
            set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value); }
        }
        public DateTime? Erstelldatum
        {
            get  { return Ditem.Erstelldatum; }
            set { Ditem.Erstelldatum = SetPropValue("Erstelldatum", Ditem.Erstelldatum, value); }
        }
        /// <summary>
        /// Datum für Warnung
        /// </summary>
        public DateTime? Warndatum
        {
            get  { return Ditem.Warndatum; }
            set { Ditem.Warndatum = SetPropValue("Warndatum", Ditem.Warndatum, value); }
        }
        public int? Typ
        {
            get  { return Ditem.Typ; }
            set { Ditem.Typ = SetPropValue("Typ", Ditem.Typ, value); }
        }
        /// <summary>
        /// Notiz quittiert
        /// </summary>
        public bool Quittiert
        {
            get  { return Ditem.Quittiert; }
            // Quittiert's data-item declaration passes DataBaseTypes.Informix to DbProperty,
            // unlike the note's other fields.
            set { Ditem.Quittiert = SetPropValue("Quittiert", Ditem.Quittiert, value); }
        }
        /// <summary>
        /// zuständige Person, sei es der Name des Mitarbeiters oder der Mitarbeiter sowie Textzusatz
        /// </summary>
        public string Zustaendig
        {
            get  { return Ditem.Zustaendig; }
            set { Ditem.Zustaendig = SetPropValue("Zustaendig", Ditem.Zustaendig, value); }
        }
        /// <summary>
        /// Letzter Änderungsdatensatz
        /// </summary>
        public int? Lastchangeid
        {
            get  { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }
        /// <summary>
        /// KundenID/BereichsID
        /// </summary>
        public string Mobile
        {
            get  { return Ditem.Mobile; }
            set { Ditem.Mobile = SetPropValue("Mobile", Ditem.Mobile, value); }
        }
        #endregion

#region ObjectRelations
#endregion

#region PropertyLoader

        //Loads record field values into the properties
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Each matched key writes into Ditem and returns true. Other keys go to the base
            // loader, and its result is returned.
            switch (CheckPrefix(propName))
            {
                case "DATENSATZ":
                Ditem.Datensatz = reader.ReadIntValue(index); return true;
                case "INHALT":
                Ditem.Inhalt = reader.ReadStringValue(index); return true;
                case "BILD":
                // The image column is read with ReadBytesValue into the byte array property.
                Ditem.Bild = reader.ReadBytesValue(index); return true;
                case "TABELLE":
                Ditem.Tabelle = reader.ReadIntValue(index); return true;
                case "OBJEKT":
                Ditem.Objekt = reader.ReadStringValue(index); return true;
                case "ERSTELLDATUM":
                // Both date columns use TryGetDateTime instead of a typed Read method.
                Ditem.Erstelldatum = reader.TryGetDateTime(index); return true;
                case "WARNDATUM":
                Ditem.Warndatum = reader.TryGetDateTime(index); return true;
                case "TYP":
                Ditem.Typ = reader.ReadIntValue(index); return true;
                case "QUITTIERT":
                Ditem.Quittiert = reader.ReadBoolValue(index); return true;
                case "ZUSTAENDIG":
                Ditem.Zustaendig = reader.ReadStringValue(index); return true;
                case "LASTCHANGEID":
                Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
                case "MOBILE":
                // Mobile is read as a string, not a number.
                Ditem.Mobile = reader.ReadStringValue(index); return true;
                default:
                return base.LoadProperty(reader, propName, index);
            }
        }
#endregion 
#region ObjectActions
#endregion
 
    }
}
