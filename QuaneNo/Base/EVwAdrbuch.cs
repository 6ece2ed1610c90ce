/*
 * Wraps a DiVwAdrbuch data item in a record whose public properties read straight from it and
 * write through SetPropValue, which receives the property name, the current value and the new
 * value. LoadProperty fills the same data item from an IDataReader column by column and bypasses
 * those setters. Setting Hausnr also splits the text into the numeric Hnr and the textual Hnrtxt.
 * The IRecKennung methods expose the Id, Bezeichnung and Titelname as a short identity for the
 * record.
 */
using System;
using System.Data;

using MeldaVex.DBConnection;
using LorleVel;
using ValreVio;

namespace QuaneNo.Base
{
    public class EVwAdrbuch : RecordId, IRecKennung, ISelectable
    {
        /// <summary>
        /// Backing field for Ditem; it stays null until the getter first runs.
        /// </summary>
        private DiVwAdrbuch ditem;
        public DiVwAdrbuch Ditem
        {
            get
            {
                // Creates the data item on first access via CreateDataItem and caches it, so later
                // calls return the same instance; the as-cast yields null if the created object is
                // not a DiVwAdrbuch.
                return ditem ?? (ditem = CreateDataItem() as DiVwAdrbuch);
            }
        }

        protected override DiBase CreateDataItem()
        {
            return new DiVwAdrbuch();
        }

        /// <summary>
        /// The record's Id getter and setter map onto the data item's Id, so the Id is stored
        /// alongside the other column values.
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
        /// Sets start values directly on the data item, bypassing SetPropValue. The listed text
        /// fields become null, and the five id-like ints Person, Verwendung, Personhistoryid,
        /// Adresseid and Ortid become 0 rather than null. All other properties are left untouched.
        /// The first access to Ditem here also creates the data item.
        /// </summary>
        public EVwAdrbuch()
		{
			Ditem.Bezeichnung=null;
			Ditem.Person=0;
			Ditem.Verwendung=0;
			Ditem.Personhistoryid=0;
			Ditem.Name1=null;
			Ditem.Adresseid=0;
			Ditem.Strasse=null;
			Ditem.Ortid=0;
			Ditem.Plz=null;
			Ditem.Ort=null;
			Ditem.Staat=null;
		}
        /// <summary>
        /// Each property reads Ditem directly, and its setter stores whatever SetPropValue returns.
        /// The property name is passed as a string, and that string must match the name the
        /// SetPropValue override below checks for Hausnr.
        /// </summary>
        public string Bezeichnung{ get{ return Ditem.Bezeichnung;} set{Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value);}}
        public Int32? Person{ get{ return Ditem.Person;} set{Ditem.Person = SetPropValue("Person", Ditem.Person, value);}}
        public string Eintragstyp{ get{ return Ditem.Eintragstyp;} set{Ditem.Eintragstyp = SetPropValue("Eintragstyp", Ditem.Eintragstyp, value);}}
        public Int32? Verwendung{ get{ return Ditem.Verwendung;} set{Ditem.Verwendung = SetPropValue("Verwendung", Ditem.Verwendung, value);}}
        public Int32? Personhistoryid{ get{ return Ditem.Personhistoryid;} set{Ditem.Personhistoryid = SetPropValue("Personhistoryid", Ditem.Personhistoryid, value);}}
        public string Titelname{ get{ return Ditem.Titelname;} set{Ditem.Titelname = SetPropValue("Titelname", Ditem.Titelname, value);}}
        public string Name1{ get{ return Ditem.Name1;} set{Ditem.Name1 = SetPropValue("Name1", Ditem.Name1, value);}}
        public string Name2{ get{ return Ditem.Name2;} set{Ditem.Name2 = SetPropValue("Name2", Ditem.Name2, value);}}
        public string Name3{ get{ return Ditem.Name3;} set{Ditem.Name3 = SetPropValue("Name3", Ditem.Name3, value);}}
        public string Vorname{ get{ return Ditem.Vorname;} set{Ditem.Vorname = SetPropValue("Vorname", Ditem.Vorname, value);}}
        public string Titel{ get{ return Ditem.Titel;} set{Ditem.Titel = SetPropValue("Titel", Ditem.Titel, value);}}
        public string Anrede{ get{ return Ditem.Anrede;} set{Ditem.Anrede = SetPropValue("Anrede", Ditem.Anrede, value);}}
        public Int32? Adresseid{ get{ return Ditem.Adresseid;} set{Ditem.Adresseid = SetPropValue("Adresseid", Ditem.Adresseid, value);}}
        public string Tel1{ get{ return Ditem.Tel1;} set{Ditem.Tel1 = SetPropValue("Tel1", Ditem.Tel1, value);}}
        public string Tel2{ get{ return Ditem.Tel2;} set{Ditem.Tel2 = SetPropValue("Tel2", Ditem.Tel2, value);}}
        public string Tel3{ get{ return Ditem.Tel3;} set{Ditem.Tel3 = SetPropValue("Tel3", Ditem.Tel3, value);}}
        public string Fax{ get{ return Ditem.Fax;} set{Ditem.Fax = SetPropValue("Fax", Ditem.Fax, value);}}
        public string Www{ get{ return Ditem.Www;} set{Ditem.Www = SetPropValue("Www", Ditem.Www, value);}}
        public string Email{ get{ return Ditem.Email;} set{Ditem.Email = SetPropValue("Email", Ditem.Email, value);}}
        public string Email2{ get{ return Ditem.Email2;} set{Ditem.Email2 = SetPropValue("Email2", Ditem.Email2, value);}}
        public Int16? Emailpermission{ get{ return Ditem.Emailpermission;} set{Ditem.Emailpermission = SetPropValue("Emailpermission", Ditem.Emailpermission, value);}}
        public Int16? Smsindex{ get{ return Ditem.Smsindex;} set{Ditem.Smsindex = SetPropValue("Smsindex", Ditem.Smsindex, value);}}
        public string Strasse{ get{ return Ditem.Strasse;} set{Ditem.Strasse = SetPropValue("Strasse", Ditem.Strasse, value);}}
        /// <summary>
        /// Hnr and Hnrtxt are also written by the Hausnr handling in SetPropValue, so a value set
        /// here can be replaced when Hausnr changes.
        /// </summary>
        public Int16? Hnr{ get{ return Ditem.Hnr;} set{Ditem.Hnr = SetPropValue("Hnr", Ditem.Hnr, value);}}
        public string Hnrtxt{ get{ return Ditem.Hnrtxt;} set{Ditem.Hnrtxt = SetPropValue("Hnrtxt", Ditem.Hnrtxt, value);}}
        public string Hausnr{ get{ return Ditem.Hausnr;} set{Ditem.Hausnr = SetPropValue("Hausnr", Ditem.Hausnr, value);}}
        public string Anschrift{ get{ return Ditem.Anschrift;} set{Ditem.Anschrift = SetPropValue("Anschrift", Ditem.Anschrift, value);}}
        public Int32? Ortid{ get{ return Ditem.Ortid;} set{Ditem.Ortid = SetPropValue("Ortid", Ditem.Ortid, value);}}
        public string Plz{ get{ return Ditem.Plz;} set{Ditem.Plz = SetPropValue("Plz", Ditem.Plz, value);}}
        public string Ort{ get{ return Ditem.Ort;} set{Ditem.Ort = SetPropValue("Ort", Ditem.Ort, value);}}
        public string Staat{ get{ return Ditem.Staat;} set{Ditem.Staat = SetPropValue("Staat", Ditem.Staat, value);}}
        public string Bezirk{ get{ return Ditem.Bezirk;} set{Ditem.Bezirk = SetPropValue("Bezirk", Ditem.Bezirk, value);}}
        public Int32? Gemeindenr{ get{ return Ditem.Gemeindenr;} set{Ditem.Gemeindenr = SetPropValue("Gemeindenr", Ditem.Gemeindenr, value);}}
        public Int32? Strassenkennziffer{ get{ return Ditem.Strassenkennziffer;} set{Ditem.Strassenkennziffer = SetPropValue("Strassenkennziffer", Ditem.Strassenkennziffer, value);}}
        public Int32? Ortkennziffer{ get{ return Ditem.Ortkennziffer;} set{Ditem.Ortkennziffer = SetPropValue("Ortkennziffer", Ditem.Ortkennziffer, value);}}

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // The value CheckPrefix returns for the column name is matched against upper-case
            // keys. Each case copies one column at the given reader index into the data item,
            // using the reader method for its type (string, int or short), and returns true to
            // report the column as handled. Example: a column resolving to PLZ is read as a string
            // into Ditem.Plz. Anything unmatched goes to the base implementation.
            switch(CheckPrefix(propName))
			{
                case "BEZEICHNUNG":	Ditem.Bezeichnung = reader.ReadStringValue(index); return true;
				case "PERSON":	Ditem.Person = reader.ReadIntValue(index); return true;
				case "EINTRAGSTYP":	Ditem.Eintragstyp = reader.ReadStringValue(index); return true;
				case "VERWENDUNG":	Ditem.Verwendung = reader.ReadIntValue(index); return true;
				case "PERSONHISTORYID":	Ditem.Personhistoryid = reader.ReadIntValue(index); return true;
				case "TITELNAME":	Ditem.Titelname = reader.ReadStringValue(index); return true;
				case "NAME1":	Ditem.Name1 = reader.ReadStringValue(index); return true;
				case "NAME2":	Ditem.Name2 = reader.ReadStringValue(index); return true;
				case "NAME3":	Ditem.Name3 = reader.ReadStringValue(index); return true;
				case "VORNAME":	Ditem.Vorname = reader.ReadStringValue(index); return true;
				case "TITEL":	Ditem.Titel = reader.ReadStringValue(index); return true;
				case "ANREDE":	Ditem.Anrede = reader.ReadStringValue(index); return true;
				case "ADRESSEID":	Ditem.Adresseid = reader.ReadIntValue(index); return true;
				case "TEL1":	Ditem.Tel1 = reader.ReadStringValue(index); return true;
				case "TEL2":	Ditem.Tel2 = reader.ReadStringValue(index); return true;
				case "TEL3":	Ditem.Tel3 = reader.ReadStringValue(index); return true;
				case "FAX":	Ditem.Fax = reader.ReadStringValue(index); return true;
				case "WWW":	Ditem.Www = reader.ReadStringValue(index); return true;
				case "EMAIL":	Ditem.Email = reader.ReadStringValue(index); return true;
				case "EMAIL2":	Ditem.Email2 = reader.ReadStringValue(index); return true;
				case "EMAILPERMISSION":	Ditem.Emailpermission = reader.ReadShortValue(index); return true;
				case "SMSINDEX":	Ditem.Smsindex = reader.ReadShortValue(index); return true;
				case "STRASSE":	Ditem.Strasse = reader.ReadStringValue(index); return true;
				// Hnr, Hnrtxt and Hausnr are loaded as separate columns; loading Hausnr does not
				// split it again, because the data item is written directly rather than through
				// SetPropValue.
				case "HNR":	Ditem.Hnr = reader.ReadShortValue(index); return true;
				case "HNRTXT":	Ditem.Hnrtxt = reader.ReadStringValue(index); return true;
				case "HAUSNR":	Ditem.Hausnr = reader.ReadStringValue(index); return true;
				case "ANSCHRIFT":	Ditem.Anschrift = reader.ReadStringValue(index); return true;
				case "ORTID":	Ditem.Ortid = reader.ReadIntValue(index); return true;
				case "PLZ":	Ditem.Plz = reader.ReadStringValue(index); return true;
				case "ORT":	Ditem.Ort = reader.ReadStringValue(index); return true;
				case "STAAT":	Ditem.Staat = reader.ReadStringValue(index); return true;
				case "BEZIRK":	Ditem.Bezirk = reader.ReadStringValue(index); return true;
				case "GEMEINDENR":	Ditem.Gemeindenr = reader.ReadIntValue(index); return true;
				case "STRASSENKENNZIFFER":	Ditem.Strassenkennziffer = reader.ReadIntValue(index); return true;
				case "ORTKENNZIFFER":	Ditem.Ortkennziffer = reader.ReadIntValue(index); return true;
                default: return base.LoadProperty(reader, propName, index);
            }
        }

        #region IRecKennung Member

        /// <summary>
        /// Returns 0 when the record has no Id yet, so callers always get an int.
        /// </summary>
        public int RecId()
        {
            return Id ?? 0;
        }

        /// <summary>
        /// The record's short and long labels come from Bezeichnung and Titelname.
        /// </summary>
        public string Kurz()
        {
            return Bezeichnung;
        }

        public string Lang()
        {
            return Titelname;
        }

        #endregion

        /// <summary>
        /// When a Hausnr change reaches this override, MhFunctions.Str2NrUnit splits the new text
        /// into a number and a remainder, and both land on the data item before the base call
        /// handles Hausnr itself. Other property names pass straight through.
        /// </summary>
        protected override string SetPropValue(string propName, string oldValue, string newValue, bool changeState)
        {
            if (propName.Equals("Hausnr"))
            {
                int? NumVal = null;
                string UnitVal = null;

                MhFunctions.Str2NrUnit(newValue, out NumVal, out UnitVal);

                // Written straight to Ditem rather than through their own setters, so these
                // derived values skip SetPropValue. The int from the split is narrowed to short
                // with an explicit cast, and a null number stays null.
                Ditem.Hnrtxt = UnitVal;
                Ditem.Hnr = NumVal == null ? null : (short?)NumVal;
            }

            return base.SetPropValue(propName, oldValue, newValue, changeState);
        }
    }
}
