/*
 * Pairs a plain holder of person and address fields with a record class that wraps it and exposes
 * the same fields through setters routed via SetPropValue. EPersonendaten creates its
 * DiPersonendaten lazily on first access to Ditem and keeps its Id in that holder, so all field
 * values, Id included, live in the one Ditem instance. LoadProperty fills Ditem directly from a
 * data reader, one column per call, without passing through the setters. A few read-only
 * properties combine name and address fields into display strings. Hausnummer turns a house-number
 * text into the numeric Hnr and the text Hnrtxt.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>
    /// Every field uses the parameterless DbProperty attribute, and the nullable numeric fields
    /// start as null, so an unset number differs from 0.
    /// </summary>
    public class DiPersonendaten : DiId
    {
        [DbProperty]
        public string Titelname { get; set; }
        [DbProperty]
        public string Name1 { get; set; }
        [DbProperty]
        public string Name2 { get; set; }
        [DbProperty]
        public string Name3 { get; set; }
        [DbProperty]
        public string Vorname { get; set; }
        [DbProperty]
        public string Titel { get; set; }
        [DbProperty]
        public string Anrede { get; set; }
        [DbProperty]
        public int? Adresseid { get; set; }
        [DbProperty]
        public string Tel1 { get; set; }
        [DbProperty]
        public string Tel2 { get; set; }
        [DbProperty]
        public string Tel3 { get; set; }
        [DbProperty]
        public string Email { get; set; }
        [DbProperty]
        public string Email2 { get; set; }
        [DbProperty]
        public short? Emailpermission { get; set; }
        [DbProperty]
        public short? Smsindex { get; set; }
        [DbProperty]
        public string Fax { get; set; }
        [DbProperty]
        public string Strasse { get; set; }
        [DbProperty]
        public short? Hnr { get; set; }
        [DbProperty]
        public string Hnrtxt { get; set; }
        [DbProperty]
        public string Hausnr { get; set; }
        [DbProperty]
        public string Anschrift { get; set; }
        [DbProperty]
        public int? Ortid { get; set; }
        [DbProperty]
        public string Plz { get; set; }
        [DbProperty]
        public string Ort { get; set; }
        [DbProperty]
        public string Staat { get; set; }
        [DbProperty]
        public string Bezirk { get; set; }
        [DbProperty]
        public string Vorwahl { get; set; }
        [DbProperty]
        public int? Ortkennziffer { get; set; }
        [DbProperty]
        public int? Strassenkennziffer { get; set; }
        [DbProperty]
        public int? Gemeindenr { get; set; }
    }

    /// <summary>
    /// Ditem is the single store behind the Id overrides, the public properties, LoadProperty and
    /// the derived strings. Replacing it replaces the whole record state except Updated.
    /// </summary>
    public class EPersonendaten : RecordId, IRecAnschrift
    {
        /// <summary>
        /// The first read creates the holder through CreateDataItem and caches it in ditem, so
        /// every later access returns the same instance.
        /// </summary>
        DiPersonendaten ditem; public DiPersonendaten Ditem
        { get { return ditem ?? (ditem = CreateDataItem() as DiPersonendaten); } }
        /// <summary>
        /// An override of this method must still return a DiPersonendaten. The Ditem getter casts
        /// with as, so any other type yields null and the next field access throws a
        /// NullReferenceException.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiPersonendaten();
        }

        /// <summary>
        /// Id reads and writes go straight to Ditem.Id, so the first call of either one also
        /// creates Ditem.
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
        /// The first statement creates Ditem through the getter. Adresseid and Ortid start at 0
        /// rather than null, so a new record reads back 0 for them. The string fields set to null
        /// already had that value.
        /// </summary>
        public EPersonendaten()
        {
            Ditem.Name1 = null;
            Ditem.Adresseid = 0;
            Ditem.Strasse = null;
            Ditem.Ortid = 0;
            Ditem.Plz = null;
            Ditem.Ort = null;
            Ditem.Staat = null;
        }

        #region Properties

        public string Titelname
        {
            get { return Ditem.Titelname; }
            // Like every setter below, this stores whatever SetPropValue returns. That call
            // receives the property name, the current Ditem value, the new value and true, so the
            // field ends up holding the call's return value.
            set
            {
                Ditem.Titelname = this.SetPropValue(
                    nameof(Titelname), Ditem.Titelname, value, true);
            }
        }

        public string Name1
        {
            get { return Ditem.Name1; }
            set
            {
                Ditem.Name1 = this.SetPropValue(
                    nameof(Name1), Ditem.Name1, value, true);
            }
        }

        public string Name2
        {
            get { return Ditem.Name2; }
            set
            {
                Ditem.Name2 = this.SetPropValue(
                    nameof(Name2), Ditem.Name2, value, true);
            }
        }

        public string Name3
        {
            get { return Ditem.Name3; }
            set
            {
                Ditem.Name3 = this.SetPropValue(
                    nameof(Name3), Ditem.Name3, value, true);
            }
        }

        public string Vorname
        {
            get { return Ditem.Vorname; }
            set
            {
                Ditem.Vorname = this.SetPropValue(
                    nameof(Vorname), Ditem.Vorname, value, true);
            }
        }

        public string Titel
        {
            get { return Ditem.Titel; }
            set
            {
                Ditem.Titel = this.SetPropValue(
                    nameof(Titel), Ditem.Titel, value, true);
            }
        }

        public string Anrede
        {
            get { return Ditem.Anrede; }
            set
            {
                Ditem.Anrede = this.SetPropValue(
                    nameof(Anrede), Ditem.Anrede, value, true);
            }
        }

        /// <summary>
        /// Adresseid is one of the two int? fields that the constructor presets to 0 instead of
        /// null; Ortid is the other.
        /// </summary>
        public int? Adresseid
        {
            get { return Ditem.Adresseid; }
            set
            {
                Ditem.Adresseid = this.SetPropValue(
                    nameof(Adresseid), Ditem.Adresseid, value, true);
            }
        }

        public string Tel1
        {
            get { return Ditem.Tel1; }
            set
            {
                Ditem.Tel1 = this.SetPropValue(
                    nameof(Tel1), Ditem.Tel1, value, true);
            }
        }

        public string Tel2
        {
            get { return Ditem.Tel2; }
            set
            {
                Ditem.Tel2 = this.SetPropValue(
                    nameof(Tel2), Ditem.Tel2, value, true);
            }
        }

        public string Tel3
        {
            get { return Ditem.Tel3; }
            set
            {
                Ditem.Tel3 = this.SetPropValue(
                    nameof(Tel3), Ditem.Tel3, value, true);
            }
        }

        public string Email
        {
            get { return Ditem.Email; }
            set
            {
                Ditem.Email = this.SetPropValue(
                    nameof(Email), Ditem.Email, value, true);
            }
        }

        public string Email2
        {
            get { return Ditem.Email2; }
            set
            {
                Ditem.Email2 = this.SetPropValue(
                    nameof(Email2), Ditem.Email2, value, true);
            }
        }

        public short? Emailpermission
        {
            get { return Ditem.Emailpermission; }
            set
            {
                Ditem.Emailpermission = this.SetPropValue(
                    nameof(Emailpermission), Ditem.Emailpermission, value, true);
            }
        }

        public short? Smsindex
        {
            get { return Ditem.Smsindex; }
            set
            {
                Ditem.Smsindex = this.SetPropValue(
                    nameof(Smsindex), Ditem.Smsindex, value, true);
            }
        }

        public string Fax
        {
            get { return Ditem.Fax; }
            set
            {
                Ditem.Fax = this.SetPropValue(
                    nameof(Fax), Ditem.Fax, value, true);
            }
        }

        public string Strasse
        {
            get { return Ditem.Strasse; }
            set
            {
                Ditem.Strasse = this.SetPropValue(
                    nameof(Strasse), Ditem.Strasse, value, true);
            }
        }

        public short? Hnr
        {
            get { return Ditem.Hnr; }
            set
            {
                Ditem.Hnr = this.SetPropValue(
                    nameof(Hnr), Ditem.Hnr, value, true);
            }
        }

        public string Hnrtxt
        {
            get { return Ditem.Hnrtxt; }
            set
            {
                Ditem.Hnrtxt = this.SetPropValue(
                    nameof(Hnrtxt), Ditem.Hnrtxt, value, true);
            }
        }

        public string Hausnr
        {
            get { return Ditem.Hausnr; }
            set
            {
                Ditem.Hausnr = this.SetPropValue(
                    nameof(Hausnr), Ditem.Hausnr, value, true);
            }
        }

        public string Anschrift
        {
            get { return Ditem.Anschrift; }
            set
            {
                Ditem.Anschrift = this.SetPropValue(
                    nameof(Anschrift), Ditem.Anschrift, value, true);
            }
        }

        public int? Ortid
        {
            get { return Ditem.Ortid; }
            set
            {
                Ditem.Ortid = this.SetPropValue(
                    nameof(Ortid), Ditem.Ortid, value, true);
            }
        }

        public string Plz
        {
            get { return Ditem.Plz; }
            set
            {
                Ditem.Plz = this.SetPropValue(
                    nameof(Plz), Ditem.Plz, value, true);
            }
        }

        public string Ort
        {
            get { return Ditem.Ort; }
            set
            {
                Ditem.Ort = this.SetPropValue(
                    nameof(Ort), Ditem.Ort, value, true);
            }
        }

        public string Staat
        {
            get { return Ditem.Staat; }
            set
            {
                Ditem.Staat = this.SetPropValue(
                    nameof(Staat), Ditem.Staat, value, true);
            }
        }

        public string Bezirk
        {
            get { return Ditem.Bezirk; }
            set
            {
                Ditem.Bezirk = this.SetPropValue(
                    nameof(Bezirk), Ditem.Bezirk, value, true);
            }
        }

        public string Vorwahl
        {
            get { return Ditem.Vorwahl; }
            set
            {
                Ditem.Vorwahl = this.SetPropValue(
                    nameof(Vorwahl), Ditem.Vorwahl, value, true);
            }
        }

        public int? Ortkennziffer
        {
            get { return Ditem.Ortkennziffer; }
            set
            {
                Ditem.Ortkennziffer = this.SetPropValue(
                    nameof(Ortkennziffer), Ditem.Ortkennziffer, value, true);
            }
        }

        public int? Strassenkennziffer
        {
            get { return Ditem.Strassenkennziffer; }
            set
            {
                Ditem.Strassenkennziffer = this.SetPropValue(
                    nameof(Strassenkennziffer), Ditem.Strassenkennziffer, value, true);
            }
        }

        public int? Gemeindenr
        {
            get { return Ditem.Gemeindenr; }
            set
            {
                Ditem.Gemeindenr = this.SetPropValue(
                    nameof(Gemeindenr), Ditem.Gemeindenr, value, true);
            }
        }
        #endregion Properties

        /// <summary>
        /// Fills one field per call from column index of reader. CheckPrefix(propName) must yield
        /// an upper-case name that matches a case below, and the value is written straight into
        /// Ditem, bypassing SetPropValue. A handled name returns true; any other name returns
        /// whatever base.LoadProperty returns.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                case "TITELNAME":
                    Ditem.Titelname = reader.ReadStringValue(index); break;
                case "NAME1":
                    Ditem.Name1 = reader.ReadStringValue(index); break;
                case "NAME2":
                    Ditem.Name2 = reader.ReadStringValue(index); break;
                case "NAME3":
                    Ditem.Name3 = reader.ReadStringValue(index); break;
                case "VORNAME":
                    Ditem.Vorname = reader.ReadStringValue(index); break;
                case "TITEL":
                    Ditem.Titel = reader.ReadStringValue(index); break;
                case "ANREDE":
                    Ditem.Anrede = reader.ReadStringValue(index); break;
                // Numeric columns use the reader helper that matches the field type, ReadIntValue
                // for int? fields and ReadShortValue for short? fields, so a new case must pick
                // the helper for its own type.
                case "ADRESSEID":
                    Ditem.Adresseid = reader.ReadIntValue(index); break;
                case "TEL1":
                    Ditem.Tel1 = reader.ReadStringValue(index); break;
                case "TEL2":
                    Ditem.Tel2 = reader.ReadStringValue(index); break;
                case "TEL3":
                    Ditem.Tel3 = reader.ReadStringValue(index); break;
                case "EMAIL":
                    Ditem.Email = reader.ReadStringValue(index); break;
                case "EMAIL2":
                    Ditem.Email2 = reader.ReadStringValue(index); break;
                case "EMAILPERMISSION":
                    Ditem.Emailpermission = reader.ReadShortValue(index); break;
                case "SMSINDEX":
                    Ditem.Smsindex = reader.ReadShortValue(index); break;
                case "FAX":
                    Ditem.Fax = reader.ReadStringValue(index); break;
                case "STRASSE":
                    Ditem.Strasse = reader.ReadStringValue(index); break;
                case "HNR":
                    Ditem.Hnr = reader.ReadShortValue(index); break;
                case "HNRTXT":
                    Ditem.Hnrtxt = reader.ReadStringValue(index); break;
                case "HAUSNR":
                    Ditem.Hausnr = reader.ReadStringValue(index); break;
                case "ANSCHRIFT":
                    Ditem.Anschrift = reader.ReadStringValue(index); break;
                case "ORTID":
                    Ditem.Ortid = reader.ReadIntValue(index); break;
                case "PLZ":
                    Ditem.Plz = reader.ReadStringValue(index); break;
                case "ORT":
                    Ditem.Ort = reader.ReadStringValue(index); break;
                case "STAAT":
                    Ditem.Staat = reader.ReadStringValue(index); break;
                case "BEZIRK":
                    Ditem.Bezirk = reader.ReadStringValue(index); break;
                case "VORWAHL":
                    Ditem.Vorwahl = reader.ReadStringValue(index); break;
                case "ORTKENNZIFFER":
                    Ditem.Ortkennziffer = reader.ReadIntValue(index); break;
                case "STRASSENKENNZIFFER":
                    Ditem.Strassenkennziffer = reader.ReadIntValue(index); break;
                case "GEMEINDENR":
                    Ditem.Gemeindenr = reader.ReadIntValue(index); break;
                default:
                    return base.LoadProperty(reader, propName, index);
            }
            return true;
        }

        /// <summary>
        /// Joins Name1, Vorname and Titel with single spaces and trims only the ends. With Name1
        /// "Y", Vorname null and Titel "Dr", the result "Y  Dr" keeps its inner double space.
        /// </summary>
        public string Suchname { get { return (Name1 + " " + Vorname + " " + Titel).Trim(); } }
        /// <summary>
        /// Titel "Dr" with Vorname null gives "Dr ", trimmed to "Dr". If both are null the result
        /// is an empty string, never null.
        /// </summary>
        public string TitelVorname { get { return (Titel + " " + Vorname).Trim(); } }
        /// <summary>
        /// A non-null Titelname wins even when it is empty or only spaces, which makes Name an
        /// empty string. Only a null Titelname falls back to Titel, Vorname and Name1, so "Dr", "X"
        /// and "Y" give "Dr X Y".
        /// </summary>
        public string Name { get { return Titelname?.Trim() ?? (Titel + " " + Vorname + " " + Name1).Trim(); } }
        /// <summary>
        /// Anschrift is returned untrimmed whenever it is not null. Otherwise Strasse "Hauptstr",
        /// Hnr 5 and Hnrtxt "b" give "Hauptstr 5b", and a null Hnr simply drops out of the string.
        /// </summary>
        public string Adresse { get { return Anschrift ?? (Strasse + " " + Hnr + Hnrtxt).Trim(); } }
        /// <summary>
        /// Updated lives outside Ditem: LoadProperty never sets it, and a new instance starts with
        /// false.
        /// </summary>
        public bool Updated { get; set; }
        /// <summary>
        /// Reads as Hnr followed directly by Hnrtxt, so 12 and "a" give "12a", null and "a" give
        /// "a", and both null give an empty string.
        /// </summary>
        public string Hausnummer
        {
            get { return Ditem.Hnr + Ditem.Hnrtxt; }
            // MhFunctions.Str2NrUnit yields an int? and a string from the text. Both are written
            // to Ditem directly, not through SetPropValue as the other setters do.
            set
            {
                MhFunctions.Str2NrUnit(value, out int? n, out string u);
                Ditem.Hnrtxt = u;
                // The int? is narrowed to short?. Null stays null, and in an unchecked context a
                // number outside the short range wraps instead of failing.
                Ditem.Hnr = (short?)n;
            }
        }
    }
}
