/*
 * Wraps a lazily created DiTarif data item and exposes its columns as properties, so a Tarif
 * record can be filled from a data reader, read and edited through one object. Construction first
 * creates the item and writes default values straight into it. After that, each property setter
 * passes the property name, the current value and the new value to SetPropValue and stores what it
 * returns. LoadProperty is the reading path: it matches an upper-case column name and copies the
 * typed reader value into the item, bypassing SetPropValue. InternalCheckValue supplies value
 * rules for three fields and hands every other name to the base class.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class ETarif : RecordId
    {
        /// <summary>
        /// Backing field for Ditem; it stays null until Ditem is first read, and the constructor
        /// makes that first read.
        /// </summary>
        private DiTarif ditem;
        /// <summary>
        /// Creates the item on the first read through CreateDataItem and caches it. If an override
        /// of CreateDataItem returned something other than a DiTarif, the as-cast would yield null,
        /// nothing would be cached, and the next read would call CreateDataItem again.
        /// </summary>
        public DiTarif Ditem
        {
            get { return ditem ?? (ditem = CreateDataItem() as DiTarif); }
        }

        /// <summary>
        /// Factory used by Ditem; each call returns a new DiTarif, so only the instance cached in
        /// ditem holds this record's state.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiTarif();
        }

        /// <summary>
        /// Lets the base class read the Id from the data item, so the Id is kept in the same
        /// DiTarif as every other column.
        /// </summary>
        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        /// <summary>
        /// Counterpart of IdGetter; writes the Id straight into the item without going through
        /// SetPropValue.
        /// </summary>
        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Gives a new record its starting values. All twelve Boolean flags start at false.
        /// Jahresmodus, Kontoname, Ekpreis, Eknebenpreis, Zuschlag and Schmutzarbeit start at zero.
        /// Tarifnr, Kehrschema, Artikelmatchcode and Mobilepflicht start at null. The writes go to
        /// Ditem directly, so SetPropValue is not called for these defaults. Fields not named here
        /// keep whatever DiTarif starts with.
        /// </summary>
        public ETarif()
        {
            Ditem.Tarifnr = null;
	        Ditem.Kehrbuchdruck = false;
	        Ditem.Kehrlistendruck = false;
	        Ditem.Rechdruck = false;
	        Ditem.Verwendemindest = false;
	        // Zero lies inside the 0 to 30 range that InternalCheckValue enforces for Jahresmodus.
	        Ditem.Jahresmodus = 0;
	        Ditem.Kehrschema = null;
	        Ditem.Aliquot = false;
	        Ditem.Quittierung = false;
	        Ditem.Vonrechts = false;
	        Ditem.Terminevergeben = false;
	        Ditem.Aktiviert = false;
	        Ditem.Kontoname = 0;
	        Ditem.Artikelmatchcode = null;
	        Ditem.Ekpreis = 0.0;
	        Ditem.Eknebenpreis = 0.0;
	        Ditem.Lagerbar = false;
	        // The Single casts are required because 0.0 is a double literal, and double does not
	        // convert implicitly to Single.
	        Ditem.Zuschlag = (Single)0.0;
	        Ditem.Schmutzarbeit = (Single)0.0;
	        Ditem.Fuerleistung = false;
	        Ditem.Fuermobile = false;
	        Ditem.Mobilepflicht = null;
        }
        /// <summary>
        /// Each read/write property follows this shape. The getter returns the item's value. The
        /// setter calls SetPropValue with the property name as a string, the current item value and
        /// the new value, then stores whatever SetPropValue returns. The name string identifies the
        /// field, and for Jahresmodus, Extra and Routenindex it matches the labels that
        /// InternalCheckValue tests after upper-casing, so renaming it changes which rule applies.
        /// </summary>
        public String Tarifnr
        {
            get
            {
                return Ditem.Tarifnr;
            }
            set 
            {
                Ditem.Tarifnr = SetPropValue("Tarifnr", Ditem.Tarifnr, value, true); 
            }
        }

        public String Name2
        {
            get
            {
                return Ditem.Name2;
            }
            set 
            {
                Ditem.Name2 = SetPropValue("Name2", Ditem.Name2, value, true); 
            }
        }

        public Int16? Firma
        {
            get
            {
                return Ditem.Firma;
            }
            set 
            {
                Ditem.Firma = SetPropValue("Firma", Ditem.Firma, value, true); 
            }
        }

        public String Mitarbeiter
        {
            get
            {
                return Ditem.Mitarbeiter;
            }
            set 
            {
                Ditem.Mitarbeiter = SetPropValue("Mitarbeiter", Ditem.Mitarbeiter, value, true); 
            }
        }

        /// <summary>
        /// Plain Boolean rather than Boolean?, so the flag properties never report null; the
        /// constructor starts every one of them at false.
        /// </summary>
        public Boolean Kehrbuchdruck
        {
            get
            {
                return Ditem.Kehrbuchdruck;
            }
            set 
            {
                Ditem.Kehrbuchdruck = SetPropValue("Kehrbuchdruck", Ditem.Kehrbuchdruck, value, true); 
            }
        }

        public Boolean Kehrlistendruck
        {
            get
            {
                return Ditem.Kehrlistendruck;
            }
            set 
            {
                Ditem.Kehrlistendruck = SetPropValue("Kehrlistendruck", Ditem.Kehrlistendruck, value, true); 
            }
        }

        public Boolean Rechdruck
        {
            get
            {
                return Ditem.Rechdruck;
            }
            set 
            {
                Ditem.Rechdruck = SetPropValue("Rechdruck", Ditem.Rechdruck, value, true); 
            }
        }

        public Single? Hauptzeit
        {
            get
            {
                return Ditem.Hauptzeit;
            }
            set 
            {
                Ditem.Hauptzeit = SetPropValue("Hauptzeit", Ditem.Hauptzeit, value, true); 
            }
        }

        public Single? Nebenzeit
        {
            get
            {
                return Ditem.Nebenzeit;
            }
            set 
            {
                Ditem.Nebenzeit = SetPropValue("Nebenzeit", Ditem.Nebenzeit, value, true); 
            }
        }

        public Boolean Verwendemindest
        {
            get
            {
                return Ditem.Verwendemindest;
            }
            set 
            {
                Ditem.Verwendemindest = SetPropValue("Verwendemindest", Ditem.Verwendemindest, value, true); 
            }
        }

        /// <summary>
        /// Values outside 0 to 30 fail InternalCheckValue; null passes it.
        /// </summary>
        public Int16? Jahresmodus
        {
            get
            {
                return Ditem.Jahresmodus;
            }
            set 
            {
                Ditem.Jahresmodus = SetPropValue("Jahresmodus", Ditem.Jahresmodus, value, true); 
            }
        }

        public String Kehrschema
        {
            get
            {
                return Ditem.Kehrschema;
            }
            set 
            {
                Ditem.Kehrschema = SetPropValue("Kehrschema", Ditem.Kehrschema, value, true); 
            }
        }

        public Boolean Aliquot
        {
            get
            {
                return Ditem.Aliquot;
            }
            set 
            {
                Ditem.Aliquot = SetPropValue("Aliquot", Ditem.Aliquot, value, true); 
            }
        }

        public Boolean Quittierung
        {
            get
            {
                return Ditem.Quittierung;
            }
            set 
            {
                Ditem.Quittierung = SetPropValue("Quittierung", Ditem.Quittierung, value, true); 
            }
        }

        public Boolean Vonrechts
        {
            get
            {
                return Ditem.Vonrechts;
            }
            set 
            {
                Ditem.Vonrechts = SetPropValue("Vonrechts", Ditem.Vonrechts, value, true); 
            }
        }

        public String Einheithl
        {
            get
            {
                return Ditem.Einheithl;
            }
            set 
            {
                Ditem.Einheithl = SetPropValue("Einheithl", Ditem.Einheithl, value, true); 
            }
        }

        public String Einheitnl
        {
            get
            {
                return Ditem.Einheitnl;
            }
            set 
            {
                Ditem.Einheitnl = SetPropValue("Einheitnl", Ditem.Einheitnl, value, true); 
            }
        }

        public String Name
        {
            get
            {
                return Ditem.Name;
            }
            set 
            {
                Ditem.Name = SetPropValue("Name", Ditem.Name, value, true); 
            }
        }

        public Int32? Route
        {
            get
            {
                return Ditem.Route;
            }
            set 
            {
                Ditem.Route = SetPropValue("Route", Ditem.Route, value, true); 
            }
        }

        public Boolean Terminevergeben
        {
            get
            {
                return Ditem.Terminevergeben;
            }
            set 
            {
                Ditem.Terminevergeben = SetPropValue("Terminevergeben", Ditem.Terminevergeben, value, true); 
            }
        }

        public String Namekehrbuch
        {
            get
            {
                return Ditem.Namekehrbuch;
            }
            set 
            {
                Ditem.Namekehrbuch = SetPropValue("Namekehrbuch", Ditem.Namekehrbuch, value, true); 
            }
        }

        public String Kategorie
        {
            get
            {
                return Ditem.Kategorie;
            }
            set 
            {
                Ditem.Kategorie = SetPropValue("Kategorie", Ditem.Kategorie, value, true); 
            }
        }

        public Int16? Grundgeschosse
        {
            get
            {
                return Ditem.Grundgeschosse;
            }
            set 
            {
                Ditem.Grundgeschosse = SetPropValue("Grundgeschosse", Ditem.Grundgeschosse, value, true); 
            }
        }

        public String Namerech
        {
            get
            {
                return Ditem.Namerech;
            }
            set 
            {
                Ditem.Namerech = SetPropValue("Namerech", Ditem.Namerech, value, true); 
            }
        }

        /// <summary>
        /// Read-only on this class; here its value changes only through the SORTTARIF case in
        /// LoadProperty, which writes the item directly.
        /// </summary>
        public String Sorttarif
        {
            get
            {
                return Ditem.Sorttarif;
            }
        }

        /// <summary>
        /// InternalCheckValue accepts only the exact strings J, N and X, case-sensitive, or null.
        /// </summary>
        public String Extra
        {
            get
            {
                return Ditem.Extra;
            }
            set 
            {
                Ditem.Extra = SetPropValue("Extra", Ditem.Extra, value, true); 
            }
        }

        /// <summary>
        /// Starts false from the constructor, so a new record is not Aktiviert until this is set.
        /// </summary>
        public Boolean Aktiviert
        {
            get
            {
                return Ditem.Aktiviert;
            }
            set 
            {
                Ditem.Aktiviert = SetPropValue("Aktiviert", Ditem.Aktiviert, value, true); 
            }
        }

        public String Gruppentext
        {
            get
            {
                return Ditem.Gruppentext;
            }
            set 
            {
                Ditem.Gruppentext = SetPropValue("Gruppentext", Ditem.Gruppentext, value, true); 
            }
        }

        public Int16? Filternr
        {
            get
            {
                return Ditem.Filternr;
            }
            set 
            {
                Ditem.Filternr = SetPropValue("Filternr", Ditem.Filternr, value, true); 
            }
        }

        public Int16? Tariftyp
        {
            get
            {
                return Ditem.Tariftyp;
            }
            set 
            {
                Ditem.Tariftyp = SetPropValue("Tariftyp", Ditem.Tariftyp, value, true); 
            }
        }

        public Int32? Kontoname
        {
            get
            {
                return Ditem.Kontoname;
            }
            set 
            {
                Ditem.Kontoname = SetPropValue("Kontoname", Ditem.Kontoname, value, true); 
            }
        }

        public String Artikelmatchcode
        {
            get
            {
                return Ditem.Artikelmatchcode;
            }
            set 
            {
                Ditem.Artikelmatchcode = SetPropValue("Artikelmatchcode", Ditem.Artikelmatchcode, value, true); 
            }
        }

        public Int32? Lieferid
        {
            get
            {
                return Ditem.Lieferid;
            }
            set 
            {
                Ditem.Lieferid = SetPropValue("Lieferid", Ditem.Lieferid, value, true); 
            }
        }

        /// <summary>
        /// Starts at 0.0 from the constructor rather than null, even though the type is nullable;
        /// Eknebenpreis does the same.
        /// </summary>
        public Double? Ekpreis
        {
            get
            {
                return Ditem.Ekpreis;
            }
            set 
            {
                Ditem.Ekpreis = SetPropValue("Ekpreis", Ditem.Ekpreis, value, true); 
            }
        }

        public Double? Eknebenpreis
        {
            get
            {
                return Ditem.Eknebenpreis;
            }
            set 
            {
                Ditem.Eknebenpreis = SetPropValue("Eknebenpreis", Ditem.Eknebenpreis, value, true); 
            }
        }

        public Int16? Bestellmenge
        {
            get
            {
                return Ditem.Bestellmenge;
            }
            set 
            {
                Ditem.Bestellmenge = SetPropValue("Bestellmenge", Ditem.Bestellmenge, value, true); 
            }
        }

        public Int16? Lagermenge
        {
            get
            {
                return Ditem.Lagermenge;
            }
            set 
            {
                Ditem.Lagermenge = SetPropValue("Lagermenge", Ditem.Lagermenge, value, true); 
            }
        }

        public Boolean Lagerbar
        {
            get
            {
                return Ditem.Lagerbar;
            }
            set 
            {
                Ditem.Lagerbar = SetPropValue("Lagerbar", Ditem.Lagerbar, value, true); 
            }
        }

        public String Lagerort
        {
            get
            {
                return Ditem.Lagerort;
            }
            set 
            {
                Ditem.Lagerort = SetPropValue("Lagerort", Ditem.Lagerort, value, true); 
            }
        }

        /// <summary>
        /// The constructor's zero needs a (Single) cast here because this property is Single?.
        /// </summary>
        public Single? Zuschlag
        {
            get
            {
                return Ditem.Zuschlag;
            }
            set 
            {
                Ditem.Zuschlag = SetPropValue("Zuschlag", Ditem.Zuschlag, value, true); 
            }
        }

        public Int32? Statusid
        {
            get
            {
                return Ditem.Statusid;
            }
            set 
            {
                Ditem.Statusid = SetPropValue("Statusid", Ditem.Statusid, value, true); 
            }
        }

        public Single? Sonderzeit
        {
            get
            {
                return Ditem.Sonderzeit;
            }
            set 
            {
                Ditem.Sonderzeit = SetPropValue("Sonderzeit", Ditem.Sonderzeit, value, true); 
            }
        }

        public Single? Schmutzarbeit
        {
            get
            {
                return Ditem.Schmutzarbeit;
            }
            set 
            {
                Ditem.Schmutzarbeit = SetPropValue("Schmutzarbeit", Ditem.Schmutzarbeit, value, true); 
            }
        }

        public Boolean Fuerleistung
        {
            get
            {
                return Ditem.Fuerleistung;
            }
            set 
            {
                Ditem.Fuerleistung = SetPropValue("Fuerleistung", Ditem.Fuerleistung, value, true); 
            }
        }

        public String Ean
        {
            get
            {
                return Ditem.Ean;
            }
            set 
            {
                Ditem.Ean = SetPropValue("Ean", Ditem.Ean, value, true); 
            }
        }

        public Int16? Palmenge
        {
            get
            {
                return Ditem.Palmenge;
            }
            set 
            {
                Ditem.Palmenge = SetPropValue("Palmenge", Ditem.Palmenge, value, true); 
            }
        }

        public Int16? Rabgruppe
        {
            get
            {
                return Ditem.Rabgruppe;
            }
            set 
            {
                Ditem.Rabgruppe = SetPropValue("Rabgruppe", Ditem.Rabgruppe, value, true); 
            }
        }

        public Single? Gewicht
        {
            get
            {
                return Ditem.Gewicht;
            }
            set 
            {
                Ditem.Gewicht = SetPropValue("Gewicht", Ditem.Gewicht, value, true); 
            }
        }

        public String Text
        {
            get
            {
                return Ditem.Text;
            }
            set 
            {
                Ditem.Text = SetPropValue("Text", Ditem.Text, value, true); 
            }
        }

        public String Textintern
        {
            get
            {
                return Ditem.Textintern;
            }
            set 
            {
                Ditem.Textintern = SetPropValue("Textintern", Ditem.Textintern, value, true); 
            }
        }

        public String Orgtxt1
        {
            get
            {
                return Ditem.Orgtxt1;
            }
            set 
            {
                Ditem.Orgtxt1 = SetPropValue("Orgtxt1", Ditem.Orgtxt1, value, true); 
            }
        }

        public String Orgtxt2
        {
            get
            {
                return Ditem.Orgtxt2;
            }
            set 
            {
                Ditem.Orgtxt2 = SetPropValue("Orgtxt2", Ditem.Orgtxt2, value, true); 
            }
        }

        public String Orgtxt3
        {
            get
            {
                return Ditem.Orgtxt3;
            }
            set 
            {
                Ditem.Orgtxt3 = SetPropValue("Orgtxt3", Ditem.Orgtxt3, value, true); 
            }
        }

        public String Arttxt1
        {
            get
            {
                return Ditem.Arttxt1;
            }
            set 
            {
                Ditem.Arttxt1 = SetPropValue("Arttxt1", Ditem.Arttxt1, value, true); 
            }
        }

        public String Arttxt2
        {
            get
            {
                return Ditem.Arttxt2;
            }
            set 
            {
                Ditem.Arttxt2 = SetPropValue("Arttxt2", Ditem.Arttxt2, value, true); 
            }
        }

        public String Arttxt3
        {
            get
            {
                return Ditem.Arttxt3;
            }
            set 
            {
                Ditem.Arttxt3 = SetPropValue("Arttxt3", Ditem.Arttxt3, value, true); 
            }
        }

        /// <summary>
        /// Filled from the LASTCHANGEID column like any other field; nothing in this class changes
        /// it on its own.
        /// </summary>
        public Int32? Lastchangeid
        {
            get
            {
                return Ditem.Lastchangeid;
            }
            set 
            {
                Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); 
            }
        }

        public String Brennstoff
        {
            get
            {
                return Ditem.Brennstoff;
            }
            set 
            {
                Ditem.Brennstoff = SetPropValue("Brennstoff", Ditem.Brennstoff, value, true); 
            }
        }

        public Boolean Fuermobile
        {
            get
            {
                return Ditem.Fuermobile;
            }
            set 
            {
                Ditem.Fuermobile = SetPropValue("Fuermobile", Ditem.Fuermobile, value, true); 
            }
        }

        /// <summary>
        /// Stored as text, yet InternalCheckValue treats it as a number and accepts only 1 to 3.
        /// </summary>
        public String Routenindex
        {
            get
            {
                return Ditem.Routenindex;
            }
            set 
            {
                Ditem.Routenindex = SetPropValue("Routenindex", Ditem.Routenindex, value, true); 
            }
        }

        public Int32? Rabattid
        {
            get
            {
                return Ditem.Rabattid;
            }
            set 
            {
                Ditem.Rabattid = SetPropValue("Rabattid", Ditem.Rabattid, value, true); 
            }
        }

        /// <summary>
        /// Explicitly set to null by the constructor, as the last of its defaults.
        /// </summary>
        public String Mobilepflicht
        {
            get
            {
                return Ditem.Mobilepflicht;
            }
            set 
            {
                Ditem.Mobilepflicht = SetPropValue("Mobilepflicht", Ditem.Mobilepflicht, value, true); 
            }
        }

        public String Verbundtarif
        {
            get
            {
                return Ditem.Verbundtarif;
            }
            set 
            {
                Ditem.Verbundtarif = SetPropValue("Verbundtarif", Ditem.Verbundtarif, value, true); 
            }
        }

        public Int16? Termintyp
        {
            get
            {
                return Ditem.Termintyp;
            }
            set 
            {
                Ditem.Termintyp = SetPropValue("Termintyp", Ditem.Termintyp, value, true); 
            }
        }

        public Int16? Rechtexttyp
        {
            get
            {
                return Ditem.Rechtexttyp;
            }
            set 
            {
                Ditem.Rechtexttyp = SetPropValue("Rechtexttyp", Ditem.Rechtexttyp, value, true); 
            }
        }

        public String Formular
        {
            get
            {
                return Ditem.Formular;
            }
            set 
            {
                Ditem.Formular = SetPropValue("Formular", Ditem.Formular, value, true); 
            }
        }

        public Int16? Katart
        {
            get
            {
                return Ditem.Katart;
            }
            set 
            {
                Ditem.Katart = SetPropValue("Katart", Ditem.Katart, value, true); 
            }
        }

        public Int16? Sortierung
        {
            get
            {
                return Ditem.Sortierung;
            }
            set 
            {
                Ditem.Sortierung = SetPropValue("Sortierung", Ditem.Sortierung, value, true); 
            }
        }
        #region FormRecord


        /// <summary>
        /// Copies one column of the current reader row into the data item. The result of
        /// CheckPrefix(propName) is compared against upper-case labels. The matching case reads the
        /// value at index with the reader helper that fits the property type, and returns true to
        /// report that the column was handled. For example, a KATART column at index 5 becomes
        /// Ditem.Katart = reader.ReadShortValue(5). Loaded values bypass SetPropValue and the
        /// setters, and InternalCheckValue is not called from here.
        /// </summary>
        public override Boolean LoadProperty(IDataReader reader, String propName, int index)
        {
            switch (CheckPrefix(propName))
            {
				// String columns use ReadStringValue with null as its second argument; every
				// string field below uses the same call.
				case "TARIFNR":
					
					Ditem.Tarifnr = reader.ReadStringValue(index, null);
					return true;
				case "NAME2":
					
					Ditem.Name2 = reader.ReadStringValue(index, null);
					return true;
				// Int16? fields are read through ReadShortValue, and its result is assigned
				// unchanged, so whatever it returns for an empty column is what the property later
				// reports.
				case "FIRMA":
					
					Ditem.Firma = reader.ReadShortValue(index);
					return true;
				case "MITARBEITER":
					
					Ditem.Mitarbeiter = reader.ReadStringValue(index, null);
					return true;
				case "KEHRBUCHDRUCK":
					
					// Boolean fields use ReadBoolValue; because these properties are non-nullable,
					// the helper must yield a plain bool.
					Ditem.Kehrbuchdruck = reader.ReadBoolValue(index);
					return true;
				case "KEHRLISTENDRUCK":
					
					Ditem.Kehrlistendruck = reader.ReadBoolValue(index);
					return true;
				case "RECHDRUCK":
					
					Ditem.Rechdruck = reader.ReadBoolValue(index);
					return true;
				case "HAUPTZEIT":
					
					Ditem.Hauptzeit = reader.ReadFloatValue(index);
					return true;
				case "NEBENZEIT":
					
					Ditem.Nebenzeit = reader.ReadFloatValue(index);
					return true;
				case "VERWENDEMINDEST":
					
					Ditem.Verwendemindest = reader.ReadBoolValue(index);
					return true;
				case "JAHRESMODUS":
					
					Ditem.Jahresmodus = reader.ReadShortValue(index);
					return true;
				case "KEHRSCHEMA":
					
					Ditem.Kehrschema = reader.ReadStringValue(index, null);
					return true;
				case "ALIQUOT":
					
					Ditem.Aliquot = reader.ReadBoolValue(index);
					return true;
				case "QUITTIERUNG":
					
					Ditem.Quittierung = reader.ReadBoolValue(index);
					return true;
				case "VONRECHTS":
					
					Ditem.Vonrechts = reader.ReadBoolValue(index);
					return true;
				case "EINHEITHL":
					
					Ditem.Einheithl = reader.ReadStringValue(index, null);
					return true;
				case "EINHEITNL":
					
					Ditem.Einheitnl = reader.ReadStringValue(index, null);
					return true;
				case "NAME":
					
					Ditem.Name = reader.ReadStringValue(index, null);
					return true;
				case "ROUTE":
					
					Ditem.Route = reader.ReadIntValue(index);
					return true;
				case "TERMINEVERGEBEN":
					
					Ditem.Terminevergeben = reader.ReadBoolValue(index);
					return true;
				case "NAMEKEHRBUCH":
					
					Ditem.Namekehrbuch = reader.ReadStringValue(index, null);
					return true;
				case "KATEGORIE":
					
					Ditem.Kategorie = reader.ReadStringValue(index, null);
					return true;
				case "GRUNDGESCHOSSE":
					
					Ditem.Grundgeschosse = reader.ReadShortValue(index);
					return true;
				case "NAMERECH":
					
					Ditem.Namerech = reader.ReadStringValue(index, null);
					return true;
				// Sorttarif has no setter on this class, so this case is where its value gets
				// filled.
				case "SORTTARIF":
					
					Ditem.Sorttarif = reader.ReadStringValue(index, null);
					return true;
				case "EXTRA":
					
					Ditem.Extra = reader.ReadStringValue(index, null);
					return true;
				case "AKTIVIERT":
					
					Ditem.Aktiviert = reader.ReadBoolValue(index);
					return true;
				case "GRUPPENTEXT":
					
					Ditem.Gruppentext = reader.ReadStringValue(index, null);
					return true;
				case "FILTERNR":
					
					Ditem.Filternr = reader.ReadShortValue(index);
					return true;
				case "TARIFTYP":
					
					Ditem.Tariftyp = reader.ReadShortValue(index);
					return true;
				case "KONTONAME":
					
					Ditem.Kontoname = reader.ReadIntValue(index);
					return true;
				case "ARTIKELMATCHCODE":
					
					Ditem.Artikelmatchcode = reader.ReadStringValue(index, null);
					return true;
				case "LIEFERID":
					
					Ditem.Lieferid = reader.ReadIntValue(index);
					return true;
				case "EKPREIS":
					
					// Ekpreis and Eknebenpreis are the only fields read with ReadDoubleValue.
					Ditem.Ekpreis = reader.ReadDoubleValue(index);
					return true;
				case "EKNEBENPREIS":
					
					Ditem.Eknebenpreis = reader.ReadDoubleValue(index);
					return true;
				case "BESTELLMENGE":
					
					Ditem.Bestellmenge = reader.ReadShortValue(index);
					return true;
				case "LAGERMENGE":
					
					Ditem.Lagermenge = reader.ReadShortValue(index);
					return true;
				case "LAGERBAR":
					
					Ditem.Lagerbar = reader.ReadBoolValue(index);
					return true;
				case "LAGERORT":
					
					Ditem.Lagerort = reader.ReadStringValue(index, null);
					return true;
				case "ZUSCHLAG":
					
					Ditem.Zuschlag = reader.ReadFloatValue(index);
					return true;
				case "STATUSID":
					
					Ditem.Statusid = reader.ReadIntValue(index);
					return true;
				case "SONDERZEIT":
					
					Ditem.Sonderzeit = reader.ReadFloatValue(index);
					return true;
				case "SCHMUTZARBEIT":
					
					Ditem.Schmutzarbeit = reader.ReadFloatValue(index);
					return true;
				case "FUERLEISTUNG":
					
					Ditem.Fuerleistung = reader.ReadBoolValue(index);
					return true;
				case "EAN":
					
					Ditem.Ean = reader.ReadStringValue(index, null);
					return true;
				case "PALMENGE":
					
					Ditem.Palmenge = reader.ReadShortValue(index);
					return true;
				case "RABGRUPPE":
					
					Ditem.Rabgruppe = reader.ReadShortValue(index);
					return true;
				case "GEWICHT":
					
					Ditem.Gewicht = reader.ReadFloatValue(index);
					return true;
				case "TEXT":
					
					Ditem.Text = reader.ReadStringValue(index, null);
					return true;
				case "TEXTINTERN":
					
					Ditem.Textintern = reader.ReadStringValue(index, null);
					return true;
				case "ORGTXT1":
					
					Ditem.Orgtxt1 = reader.ReadStringValue(index, null);
					return true;
				case "ORGTXT2":
					
					Ditem.Orgtxt2 = reader.ReadStringValue(index, null);
					return true;
				case "ORGTXT3":
					
					Ditem.Orgtxt3 = reader.ReadStringValue(index, null);
					return true;
				case "ARTTXT1":
					
					Ditem.Arttxt1 = reader.ReadStringValue(index, null);
					return true;
				case "ARTTXT2":
					
					Ditem.Arttxt2 = reader.ReadStringValue(index, null);
					return true;
				case "ARTTXT3":
					
					Ditem.Arttxt3 = reader.ReadStringValue(index, null);
					return true;
				// Int32? fields such as Lastchangeid, Route, Kontoname, Lieferid, Statusid and
				// Rabattid use ReadIntValue.
				case "LASTCHANGEID":
					
					Ditem.Lastchangeid = reader.ReadIntValue(index);
					return true;
				case "BRENNSTOFF":
					
					Ditem.Brennstoff = reader.ReadStringValue(index, null);
					return true;
				case "FUERMOBILE":
					
					Ditem.Fuermobile = reader.ReadBoolValue(index);
					return true;
				case "ROUTENINDEX":
					
					Ditem.Routenindex = reader.ReadStringValue(index, null);
					return true;
				case "RABATTID":
					
					Ditem.Rabattid = reader.ReadIntValue(index);
					return true;
				case "MOBILEPFLICHT":
					
					Ditem.Mobilepflicht = reader.ReadStringValue(index, null);
					return true;
				case "VERBUNDTARIF":
					
					Ditem.Verbundtarif = reader.ReadStringValue(index, null);
					return true;
				case "TERMINTYP":
					
					Ditem.Termintyp = reader.ReadShortValue(index);
					return true;
				case "RECHTEXTTYP":
					
					Ditem.Rechtexttyp = reader.ReadShortValue(index);
					return true;
				case "FORMULAR":
					
					Ditem.Formular = reader.ReadStringValue(index, null);
					return true;
				case "KATART":
					
					Ditem.Katart = reader.ReadShortValue(index);
					return true;
				case "SORTIERUNG":
					
					// Each case returns immediately, so a matched column is handled once and never
					// reaches the base class.
					Ditem.Sortierung = reader.ReadShortValue(index);
					return true;

                // Names not listed here, including any Id column, fall through to the base class,
                // which decides the return value.
                default:
                    return base.LoadProperty(reader, propName, index);
            }
        }

        /// <summary>
        /// Decides whether a proposed value is acceptable for the field named paramName. Any
        /// exception raised during conversion or comparison is caught and reported as false, so a
        /// bad value produces a rejection rather than an error.
        /// </summary>
        protected override Boolean InternalCheckValue(Object value, String paramName)
        {
            try
            {
                // Null is accepted for every field, including those with ranges, before the name
                // is looked at; clearing Jahresmodus therefore always passes.
                if (value == null)
                    return true;

                // Upper-casing makes the lookup case-insensitive, so jahresmodus and Jahresmodus
                // both reach the first case. A null paramName with a non-null value throws here
                // and ends in the catch as false.
                switch (paramName.ToUpper())
                {

					// Convert.ToInt16 accepts numbers and numeric strings: 12 or "12" pass, 31
					// fails the range, and 40000 overflows Int16, throws, and ends as false.
					case "JAHRESMODUS":
						Int16 jahresmodus = Convert.ToInt16(value);
						return (jahresmodus >= 0 && jahresmodus <= 30);
					// object.Equals compares strings by value but also requires the same type, so
					// only the strings J, N and X pass. "j", "JA" and the char 'J' all return
					// false.
					case "EXTRA":
						if (object.Equals(value, "J"))
							return true;
						if (object.Equals(value, "N"))
							return true;
						if (object.Equals(value, "X"))
							return true;
						return false;
					// Routenindex is a string property, so the usual input is text: "1" to "3"
					// pass, "0" or "4" fail the range, and "A" throws FormatException and ends as
					// false.
					case "ROUTENINDEX":
						Int16 routenindex = Convert.ToInt16(value);
						return (routenindex >= 1 && routenindex <= 3);

                    // Every other field name gets the base class's rule.
                    default:
                        return base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                // Covers FormatException, OverflowException and InvalidCastException from Convert,
                // as well as any exception from the base check.
                return false;
            }		
		}
        #endregion

    }
}
