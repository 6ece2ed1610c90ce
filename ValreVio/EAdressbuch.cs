/*
 * Joins a plain data item for address-book entries with a record wrapper. DiAdressbuch holds the
 * column values. EAdressbuch creates one lazily, routes its Id through it, and exposes each column
 * as a property whose setter passes name, old and new value through SetPropValue before storing
 * the result. When rows are read, LoadProperty maps each column name, after CheckPrefix, to the
 * matching field and hands unknown names to the base class.
 */
using System;

using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    public class DiAdressbuch : DiId
    {
        [DbProperty]
        public String Bezeichnung { get; set; }
        [DbProperty]
        public Int32? Person { get; set; }
        [DbProperty]
        public String Eintragstyp { get; set; }
        [DbProperty]
        public Int32? Lastchangeid { get; set; }
        [DbProperty]
        public Int32? Personhistoryid { get; set; }
        [DbProperty]
        public Int32? Verwendung { get; set; }
        /// <summary>
        /// Unlike the other properties, this one is marked DataBaseTypes.BooToInt; LoadProperty
        /// fills it with ReadBoolValue.
        /// </summary>
        [DbProperty(DataBaseTypes.BooToInt)]
        public Boolean Aktiviert { get; set; }
    }

    public class EAdressbuch : RecordId
    {
        /// <summary>
        /// Backing field for Ditem; it stays null until the first access.
        /// </summary>
        DiAdressbuch ditem = null;
        public DiAdressbuch Ditem
        { 
            // The first read calls CreateDataItem and caches the result, so every later access
            // shares that instance; the as cast yields null if an override returns another type.
            get { return (ditem == null) ? ditem = CreateDataItem() as DiAdressbuch : ditem; }
        }
        protected override DiBase CreateDataItem() { return new DiAdressbuch(); }

        /// <summary>
        /// The Id lives on the data item, not on the wrapper, so both accessors go through Ditem.
        /// </summary>
        protected override Int32? IdGetter() { return Ditem.Id; }
        protected override void IdSetter(Int32? value) { Ditem.Id = value; }

        /// <summary>
        /// These defaults are written straight to Ditem and bypass SetPropValue; Eintragstyp and
        /// Lastchangeid keep null.
        /// </summary>
        public EAdressbuch() : base()
        {
            Ditem.Bezeichnung = null;
            Ditem.Person = 0;
            Ditem.Personhistoryid = 0;
            Ditem.Verwendung = 0;
            Ditem.Aktiviert = false;
        }

        public String Bezeichnung
        {
            get { return Ditem.Bezeichnung; }
            // Whatever SetPropValue returns is what gets stored, and the same pattern holds for
            // every setter below.
            set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value); }
        }

        public Int32? Person
        {
            get { return Ditem.Person; }
            set { Ditem.Person = SetPropValue("Person", Ditem.Person, value); }
        }

        public String Eintragstyp
        {
            get { return Ditem.Eintragstyp; }
            set { Ditem.Eintragstyp = SetPropValue("Eintragstyp", Ditem.Eintragstyp, value); }
        }

        public Int32? Lastchangeid
        {
            get { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
        }

        public Int32? Personhistoryid
        {
            get { return Ditem.Personhistoryid; }
            set { Ditem.Personhistoryid = SetPropValue("Personhistoryid", Ditem.Personhistoryid, value); }
        }

        public Int32? Verwendung
        {
            get { return Ditem.Verwendung; }
            set { Ditem.Verwendung = SetPropValue("Verwendung", Ditem.Verwendung, value); }
        }

        public Boolean Aktiviert
        {
            get { return Ditem.Aktiviert; }
            set { Ditem.Aktiviert = SetPropValue("Aktiviert", Ditem.Aktiviert, value); }
        }

        #region Aufbau und Typen für Entityframework

        /// <summary>
        /// Returns true when this class consumed the column; otherwise it returns the base result
        /// unchanged. Example: column PERSON at index 3 sets Person from ReadIntValue(3) and
        /// returns true.
        /// </summary>
        public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
        {
            // The cases compare upper-case names, so the incoming name must match them after
            // CheckPrefix.
            switch (CheckPrefix(propName))
            {
                case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadStringValue(index);
                    break;
                case "PERSON":
                    Ditem.Person = reader.ReadIntValue(index);
                    break;
                case "EINTRAGSTYP":
                    Ditem.Eintragstyp = reader.ReadStringValue(index);
                    break;
                case "LASTCHANGEID":
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
                    break;
                case "PERSONHISTORYID":
                    Ditem.Personhistoryid = reader.ReadIntValue(index);
                    break;
                case "VERWENDUNG":
                    Ditem.Verwendung = reader.ReadIntValue(index);
                    break;
                case "AKTIVIERT":
                    Ditem.Aktiviert = reader.ReadBoolValue(index);
                    break;
                default:
                    return base.LoadProperty(reader, propName, index);
            }
            return true;
        }

        #endregion

    }

}
