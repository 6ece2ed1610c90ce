/*
 * Holds appointment records and completed-appointment records. DiTermin and DiTerminerledigt are
 * plain column holders whose properties carry DbProperty. ETermin wraps a lazily created DiTermin
 * and exposes each column through a property whose setter stores what SetPropValue returns. It
 * also loads columns straight from an IDataReader and checks candidate values in
 * InternalCheckValue. GetChangeInfo builds a short text from Datum and Bezeichnung, which Anzeige
 * reuses, and Terminid reads and writes the record Id.
 */
using System;
using System.Data;
using System.Data.Common;

using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    #region Termin

    /// <summary>
    /// Column holder for one appointment row. Every property carries DbProperty and the class has
    /// no logic; checks and loading live in ETermin.
    /// </summary>
    public class DiTermin : DiId
    {
        /// <summary>
        /// This holder enforces nothing; ETermin.InternalCheckValue rejects a Datum whose year is
        /// before 1940.
        /// </summary>
        [DbProperty]
        public DateTime? Datum { get; set; }

        [DbProperty]
        public String Objekt { get; set; }

        [DbProperty(DataBaseTypes.SqlServer)]
        public Boolean Hk { get; set; }

        [DbProperty]
        public String Mitarbeiter { get; set; }

        [DbProperty]
        public Int16? Monat { get; set; }

        [DbProperty]
        public String Stern { get; set; }

        [DbProperty]
        public Int16? Termintyp { get; set; }

        [DbProperty]
        public String Pflichttermin { get; set; }

        [DbProperty]
        public String Bezeichnung { get; set; }

        [DbProperty]
        public String Text { get; set; }

        [DbProperty]
        public DateTime? Basisdatum { get; set; }

        [DbProperty]
        public Int16? Periode { get; set; }

        [DbProperty]
        public Int16? Zeit { get; set; }

        [DbProperty]
        public Int32? Referenzid { get; set; }

        [DbProperty]
        public Int16? Vonzeit { get; set; }

        [DbProperty]
        public Int16? Biszeit { get; set; }

        [DbProperty]
        public Int32? Erledigtid { get; set; }

        /// <summary>
        /// The 1800 to 2200 range for Jahr is checked only in ETermin.InternalCheckValue, not here.
        /// </summary>
        [DbProperty]
        public Int16? Jahr { get; set; }

        [DbProperty]
        public Int16? Dringlichkeit { get; set; }

        [DbProperty]
        public Int32? Parteiid { get; set; }

        [DbProperty]
        public Int32? Lastchangeid { get; set; }

        [DbProperty]
        public String Stringfeld { get; set; }

        [DbProperty]
        public Int32? Rechid { get; set; }

        [DbProperty]
        public Int16? Reminder { get; set; }

        [DbProperty]
        public String Rechstat { get; set; }

        [DbProperty]
        public Int16? Archivid { get; set; }

        [DbProperty]
        public Int32? Pdfid { get; set; }

        [DbProperty]
        public String Referenz { get; set; }

        [DbProperty]
        public Int32? Aufgabenid { get; set; }

        [DbProperty]
        public DateTime? Datumalt { get; set; }

        [DbProperty]
        public Int16? Druckzaehler { get; set; }
    }

    /// <summary>
    /// Entity over DiTermin: all column state lives in the data item returned by Ditem, and the
    /// members below only read, write or combine it.
    /// </summary>
    public class ETermin : RecordId, IRecChangeInfo, IHasPartei, IRecTe, IRecObjekt, ISelectable, ITermin
    {
        private DiTermin ditem;
        public DiTermin Ditem
        {
            get
            {
                // Created on first use through CreateDataItem, so the constructor, the Id
                // overrides and the properties share one instance. Because of the as cast, an
                // override must return a DiTermin.
                return this.ditem ?? (this.ditem = CreateDataItem() as DiTermin);
            }
        }

        protected override DiBase CreateDataItem()
        {
            return new DiTermin();
        }

        /// <summary>
        /// Routes the record identifier into Ditem.Id. Terminid further down goes through the base
        /// Id property.
        /// </summary>
        protected override Int32? IdGetter()
        {
            return this.Ditem.Id;
        }
        protected override void IdSetter(Int32? value)
        {
            this.Ditem.Id = value;
        }

        #region Construtor
        /// <summary>
        /// Starting values are written straight into the data item without SetPropValue. Jahr
        /// starts at 0, which lies outside the 1800 to 2200 range that InternalCheckValue accepts
        /// for JAHR. Columns not assigned here keep the defaults of the DiTermin auto-properties:
        /// null for the nullable and string ones.
        /// </summary>
        public ETermin()
        {
            Ditem.Datum = null;
            Ditem.Hk = false;
            Ditem.Termintyp = 0;
            Ditem.Periode = 0;
            Ditem.Jahr = 0;
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Each property below reads from Ditem. On set it stores whatever SetPropValue returns for
        /// the property's own name, the current value and the new value.
        /// </summary>
        public DateTime? Datum
        {
            get { return Ditem.Datum; }
            set { Ditem.Datum = SetPropValue <DateTime?>("Datum", Ditem.Datum, value); }
        }
        public string Objekt
        {
            get { return Ditem.Objekt; }
            set { Ditem.Objekt = SetPropValue <string>("Objekt", Ditem.Objekt, value); }
        }
        public Boolean Hk
        {
            get { return Ditem.Hk; }
            set { Ditem.Hk = SetPropValue <Boolean>("Hk", Ditem.Hk, value); }
        }
        public string Mitarbeiter
        {
            get { return Ditem.Mitarbeiter; }
            set { Ditem.Mitarbeiter = SetPropValue <string>("Mitarbeiter", Ditem.Mitarbeiter, value); }
        }
        public Int16? Monat
        {
            get { return Ditem.Monat; }
            set { Ditem.Monat = SetPropValue <Int16?>("Monat", Ditem.Monat, value); }
        }
        /// <summary>
        /// InternalCheckValue accepts only the exact strings J, N or X for Stern and for
        /// Pflichttermin.
        /// </summary>
        public string Stern
        {
            get { return Ditem.Stern; }
            set { Ditem.Stern = SetPropValue <string>("Stern", Ditem.Stern, value); }
        }
        public Int16? Termintyp
        {
            get { return Ditem.Termintyp; }
            set { Ditem.Termintyp = SetPropValue <Int16?>("Termintyp", Ditem.Termintyp, value); }
        }
        public string Pflichttermin
        {
            get { return Ditem.Pflichttermin; }
            set { Ditem.Pflichttermin = SetPropValue <string>("Pflichttermin", Ditem.Pflichttermin, value); }
        }
        public string Bezeichnung
        {
            get { return Ditem.Bezeichnung; }
            set { Ditem.Bezeichnung = SetPropValue <string>("Bezeichnung", Ditem.Bezeichnung, value); }
        }
        public string Text
        {
            get { return Ditem.Text; }
            set { Ditem.Text = SetPropValue <string>("Text", Ditem.Text, value); }
        }
        public DateTime? Basisdatum
        {
            get { return Ditem.Basisdatum; }
            set { Ditem.Basisdatum = SetPropValue <DateTime?>("Basisdatum", Ditem.Basisdatum, value); }
        }
        public Int16? Periode
        {
            get { return Ditem.Periode; }
            set { Ditem.Periode = SetPropValue <Int16?>("Periode", Ditem.Periode, value); }
        }
        public Int16? Zeit
        {
            get { return Ditem.Zeit; }
            set { Ditem.Zeit = SetPropValue <Int16?>("Zeit", Ditem.Zeit, value); }
        }
        public Int32? Referenzid
        {
            get { return Ditem.Referenzid; }
            set { Ditem.Referenzid = SetPropValue <Int32?>("Referenzid", Ditem.Referenzid, value); }
        }
        public Int16? Vonzeit
        {
            get { return Ditem.Vonzeit; }
            set { Ditem.Vonzeit = SetPropValue <Int16?>("Vonzeit", Ditem.Vonzeit, value); }
        }
        public Int16? Biszeit
        {
            get { return Ditem.Biszeit; }
            set { Ditem.Biszeit = SetPropValue <Int16?>("Biszeit", Ditem.Biszeit, value); }
        }
        public Int32? Erledigtid
        {
            get { return Ditem.Erledigtid; }
            set { Ditem.Erledigtid = SetPropValue <Int32?>("Erledigtid", Ditem.Erledigtid, value); }
        }
        /// <summary>
        /// InternalCheckValue limits Jahr to 1800 through 2200 inclusive.
        /// </summary>
        public Int16? Jahr
        {
            get { return Ditem.Jahr; }
            set { Ditem.Jahr = SetPropValue <Int16?>("Jahr", Ditem.Jahr, value); }
        }
        public Int16? Dringlichkeit
        {
            get { return Ditem.Dringlichkeit; }
            set { Ditem.Dringlichkeit = SetPropValue <Int16?>("Dringlichkeit", Ditem.Dringlichkeit, value); }
        }
        public Int32? Parteiid
        {
            get { return Ditem.Parteiid; }
            set { Ditem.Parteiid = SetPropValue <Int32?>("Parteiid", Ditem.Parteiid, value); }
        }
        public Int32? Lastchangeid
        {
            get { return Ditem.Lastchangeid; }
            set { Ditem.Lastchangeid = SetPropValue <Int32?>("Lastchangeid", Ditem.Lastchangeid, value); }
        }
        public string Stringfeld
        {
            get { return Ditem.Stringfeld; }
            set { Ditem.Stringfeld = SetPropValue <string>("Stringfeld", Ditem.Stringfeld, value); }
        }
        public Int32? Rechid
        {
            get { return Ditem.Rechid; }
            set { Ditem.Rechid = SetPropValue <Int32?>("Rechid", Ditem.Rechid, value); }
        }
        public Int16? Reminder
        {
            get { return Ditem.Reminder; }
            set { Ditem.Reminder = SetPropValue <Int16?>("Reminder", Ditem.Reminder, value); }
        }
        public string Rechstat
        {
            get { return Ditem.Rechstat; }
            set { Ditem.Rechstat = SetPropValue <string>("Rechstat", Ditem.Rechstat, value); }
        }
        public Int16? Archivid
        {
            get { return Ditem.Archivid; }
            set { Ditem.Archivid = SetPropValue <Int16?>("Archivid", Ditem.Archivid, value); }
        }
        public Int32? Pdfid
        {
            get { return Ditem.Pdfid; }
            set { Ditem.Pdfid = SetPropValue <Int32?>("Pdfid", Ditem.Pdfid, value); }
        }
        public string Referenz
        {
            get { return Ditem.Referenz; }
            set { Ditem.Referenz = SetPropValue <string>("Referenz", Ditem.Referenz, value); }
        }
        public Int32? Aufgabenid
        {
            get { return Ditem.Aufgabenid; }
            set { Ditem.Aufgabenid = SetPropValue <Int32?>("Aufgabenid", Ditem.Aufgabenid, value); }
        }
        public DateTime? Datumalt
        {
            get { return Ditem.Datumalt; }
            set { Ditem.Datumalt = SetPropValue <DateTime?>("Datumalt", Ditem.Datumalt, value); }
        }
        public Int16? Druckzaehler
        {
            get { return Ditem.Druckzaehler; }
            set { Ditem.Druckzaehler = SetPropValue <Int16?>("Druckzaehler", Ditem.Druckzaehler, value); }
        }

        #endregion
        #region IRec methode

        /// <summary>
        /// Copies one reader column into the data item and returns true when the name from
        /// CheckPrefix matches an upper-case label. Values bypass the property setters, so nothing
        /// here calls SetPropValue or InternalCheckValue. A Jahr outside the checked range is
        /// therefore stored as read.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, Int32 index)
        {
            switch (CheckPrefix(propName))
            {
                // Each reader helper matches the declared property type. The date columns use
                // TryGetDateTime, Int16 columns ReadShortValue, Int32 columns ReadIntValue and
                // string columns ReadStringValue.
                case "DATUM": Ditem.Datum = reader.TryGetDateTime(index); return true;
                case "OBJEKT": Ditem.Objekt = reader.ReadStringValue(index); return true;
                case "HK": Ditem.Hk = reader.ReadBoolValue(index); return true;
                case "MITARBEITER": Ditem.Mitarbeiter = reader.ReadStringValue(index); return true;
                case "MONAT": Ditem.Monat = reader.ReadShortValue(index); return true;
                case "STERN": Ditem.Stern = reader.ReadStringValue(index); return true;
                case "TERMINTYP": Ditem.Termintyp = reader.ReadShortValue(index); return true;
                case "PFLICHTTERMIN": Ditem.Pflichttermin = reader.ReadStringValue(index); return true;
                case "BEZEICHNUNG": Ditem.Bezeichnung = reader.ReadStringValue(index); return true;
                case "TEXT": Ditem.Text = reader.ReadStringValue(index); return true;
                case "BASISDATUM": Ditem.Basisdatum = reader.TryGetDateTime(index); return true;
                case "PERIODE": Ditem.Periode = reader.ReadShortValue(index); return true;
                case "ZEIT": Ditem.Zeit = reader.ReadShortValue(index); return true;
                case "REFERENZID": Ditem.Referenzid = reader.ReadIntValue(index); return true;
                case "VONZEIT": Ditem.Vonzeit = reader.ReadShortValue(index); return true;
                case "BISZEIT": Ditem.Biszeit = reader.ReadShortValue(index); return true;
                case "ERLEDIGTID": Ditem.Erledigtid = reader.ReadIntValue(index); return true;
                case "JAHR": Ditem.Jahr = reader.ReadShortValue(index); return true;
                case "DRINGLICHKEIT": Ditem.Dringlichkeit = reader.ReadShortValue(index); return true;
                case "PARTEIID": Ditem.Parteiid = reader.ReadIntValue(index); return true;
                case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
                case "STRINGFELD": Ditem.Stringfeld = reader.ReadStringValue(index); return true;
                case "RECHID": Ditem.Rechid = reader.ReadIntValue(index); return true;
                case "REMINDER": Ditem.Reminder = reader.ReadShortValue(index); return true;
                case "RECHSTAT": Ditem.Rechstat = reader.ReadStringValue(index); return true;
                case "ARCHIVID": Ditem.Archivid = reader.ReadShortValue(index); return true;
                case "PDFID": Ditem.Pdfid = reader.ReadIntValue(index); return true;
                case "REFERENZ": Ditem.Referenz = reader.ReadStringValue(index); return true;
                case "AUFGABENID": Ditem.Aufgabenid = reader.ReadIntValue(index); return true;
                case "DATUMALT": Ditem.Datumalt = reader.TryGetDateTime(index); return true;
                case "DRUCKZAEHLER": Ditem.Druckzaehler = reader.ReadShortValue(index); return true;
            }
            // Names not matched above go to the base implementation, and its answer is returned
            // unchanged.
            return base.LoadProperty(reader, propName, index);
        }

        #endregion

        #region Check datatype and convert

        /// <summary>
        /// Validates a candidate value by property name. Null is accepted for every name before any
        /// rule runs, and the name is upper-cased, so matching ignores case. Names without a case
        /// below are handed to the base check.
        /// </summary>
        protected override bool InternalCheckValue(Object value, string paramName)
        {
            bool result;
            try
            {
                if (value == null) 
                    result = true;
                else
                {
                    string upperParam = paramName.ToUpper();
                    switch (upperParam)
                    {
                        // Only the year counts: a value in 1939 fails and one in 1940 passes. Text
                        // that Convert.ToDateTime cannot parse throws, and the catch turns it into
                        // false.
                        case "DATUM":
                            // Datum darf nicht vor 1.1.1940 sein
                            DateTime dt = Convert.ToDateTime(value);
                            if (dt.Year < 1940) 
                                result = false;
                            else 
                                result = true;
                            break;
                        case "STERN":
                            // Object.Equals calls the boxed value's own Equals with the literal.
                            // Only the strings J, N and X pass: string equality is ordinal, so "j"
                            // fails, and a boxed char 'J' fails because it is not a string.
                            if (System.Object.Equals(value, "J")) 
                                result = true;
                            else if (System.Object.Equals(value, "N")) 
                                result = true;
                            else if (System.Object.Equals(value, "X")) 
                                result = true;
                            else 
                                result = false;
                            break;
                        case "PFLICHTTERMIN":
                            // Same J, N and X rule as STERN, kept as a separate case label.
                            if (System.Object.Equals(value, "J")) 
                                result = true;
                            else if (System.Object.Equals(value, "N")) 
                                result = true;
                            else if (System.Object.Equals(value, "X")) 
                                result = true;
                            else 
                                result = false;
                            break;
                        case "BASISDATUM":
                            // Basisdatum darf nicht vor 1.1.1940 sein
                            DateTime dt1 = Convert.ToDateTime(value);
                            if (dt1.Year < 1940) 
                                result = false;
                            else 
                                result = true;
                            break;
                        case "JAHR":
                            // Inclusive range: 1799 and 2201 fail, 1800 and 2200 pass. A number
                            // beyond Int16 makes Convert.ToInt16 throw an OverflowException, which
                            // ends as false in the catch, as does text that is not a number.
                            Int16 jahr = Convert.ToInt16(value);
                            if ((jahr < 1800) || (jahr > 2200)) 
                                result = false;
                            else 
                                result = true;
                            break;
                        // Same 1940 lower bound as DATUM and BASISDATUM, applied to Datumalt.
                        case "DATUMALT":
                            // Datumalt darf nicht vor 1.1.1940 sein
                            DateTime dt2 = Convert.ToDateTime(value);
                            if (dt2.Year < 1940) 
                                result = false;
                            else 
                                result = true;
                            break;
                        default:
                            result = base.InternalCheckValue(value, paramName);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // Any conversion failure or base-check exception counts as an invalid value
                // instead of propagating.
                result = false;
            }
            return result;
        }

        #endregion

        #region IRecChangeInfo

        /// <summary>
        /// Joins Datum and Bezeichnung with one space. A null Datum gives an empty string from
        /// Nullable ToString, so with Bezeichnung "Wartung" the result is " Wartung". A null
        /// Bezeichnung is concatenated as empty, and the date text follows the current culture's
        /// format.
        /// </summary>
        public string GetChangeInfo()
        {
            return (Datum.ToString() + " " + Bezeichnung);
        }

        #endregion

        #region ITermin

        /// <summary>
        /// ITermin's identifier is the record Id itself, so setting Terminid changes Id.
        /// </summary>
        public Int32? Terminid
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <summary>
        /// Read-only display text for ITermin, always identical to GetChangeInfo.
        /// </summary>
        public string Anzeige
        {
            get { return GetChangeInfo(); }
        }

        #endregion
    }

    #endregion

    #region Terminerledigt

    /// <summary>
    /// Column holder for a completed appointment. It shares many column names with DiTermin and
    /// adds Statusid, three Byte[] columns, Longitude, Latitude, Beginzeit, Endzeit and Info. It
    /// has no logic of its own.
    /// </summary>
    public class DiTerminerledigt : DiId
    {
        [DbProperty]
        public String Objekt { get; set; }

        [DbProperty]
        public DateTime? Datum { get; set; }

        [DbProperty]
        public Int16? Jahr { get; set; }

        [DbProperty]
        public String Mitarbeiter { get; set; }

        [DbProperty]
        public Int16? Zeit { get; set; }

        [DbProperty]
        public Int16? Termintyp { get; set; }

        [DbProperty]
        public Int32? Statusid { get; set; }

        [DbProperty]
        public Int16? Monat { get; set; }

        [DbProperty]
        public Int32? Lastchangeid { get; set; }

        /// <summary>
        /// Byte[] is a reference type, so getting this property hands out the same array instance
        /// that is stored, not a copy.
        /// </summary>
        [DbProperty]
        public Byte[] Unterschrift { get; set; }

        [DbProperty]
        public string Bemerkung { get; set; }

        [DbProperty]
        public Int32? Referenzid { get; set; }

        [DbProperty]
        public string Locked { get; set; }

        [DbProperty]
        public string Utext { get; set; }

        [DbProperty]
        public Int32? Aufgabenid { get; set; }

        [DbProperty]
        public Int32? Parteiid { get; set; }

        [DbProperty]
        public string Stringfeld { get; set; }

        [DbProperty]
        public string Bezeichnung { get; set; }

        [DbProperty]
        public string Ztext { get; set; }

        [DbProperty]
        public Int32? Rechid { get; set; }

        [DbProperty]
        public string Rechstat { get; set; }

        [DbProperty]
        public Int16? Archivid { get; set; }

        [DbProperty]
        public Int32? Pdfid { get; set; }

        [DbProperty]
        public Byte[] Unterschrift2 { get; set; }

        [DbProperty]
        public Byte[] Unterschrift3 { get; set; }

        /// <summary>
        /// Longitude and Latitude are nullable doubles with no range check in this class.
        /// </summary>
        [DbProperty]
        public Double? Longitude { get; set; }

        [DbProperty]
        public Double? Latitude { get; set; }

        [DbProperty]
        public Int16? Beginzeit { get; set; }

        [DbProperty]
        public Int16? Endzeit { get; set; }

        [DbProperty]
        public string Info { get; set; }
    }
    #endregion
}
