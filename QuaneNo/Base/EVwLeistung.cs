/*
 * Holds one record with tariff, Kehrung, party, billing and text fields, keeping every value in a
 * DiVwLeistung data item. The item is created lazily through CreateDataItem on the first read of
 * Ditem, and the Id is routed through it too. Property setters pass the old and new value through
 * SetPropValue and store what it returns, while LoadProperty writes the item directly by column
 * name when rows are read. GetKehrTag and GetChangeInfo derive text from the stored fields.
 */
using System;
using System.Data;

using MeldaVex.DBConnection;
using LorleVel;

namespace QuaneNo.Base
{
    public class EVwLeistung : RecordId, IRecChangeInfo, IHasPartei, ILeistung
    {
        /// <summary>
        /// Backing field for Ditem; stays null until the first read, which any property or the Id
        /// hooks trigger.
        /// </summary>
        private DiVwLeistung ditem;
        public DiVwLeistung Ditem
        {
            get
            {
                // The as cast relies on CreateDataItem returning a DiVwLeistung; any other type
                // would leave the field null, so every read would create a new item and then fail
                // on the null.
                return ditem ?? (ditem = CreateDataItem() as DiVwLeistung);
            }
        }

        /// <summary>
        /// Called by Ditem only while the backing field is null, so a record gets one item for its
        /// lifetime.
        /// </summary>
        protected override DiBase CreateDataItem()
        {
            return new DiVwLeistung();
        }

        /// <summary>
        /// The Id lives in the data item next to the other columns, so both hooks read and write
        /// Ditem.Id.
        /// </summary>
        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        /// <summary>
        /// Setting the Id before any other property creates the item here, so the order of
        /// assignments does not matter.
        /// </summary>
        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Every property follows this pattern: the getter reads Ditem, the setter passes the
        /// property's own name, the current value and the new one to SetPropValue and stores
        /// whatever it returns.
        /// </summary>
        public int? Kbid{ get{ return Ditem.Kbid;} set{Ditem.Kbid = SetPropValue("Kbid", Ditem.Kbid, value);}}
        /// <summary>
        /// Jahr, Jahresmodus, Jahrnext, Lfdnr and Abrstatus are Int16?, so LoadProperty reads each
        /// with ReadShortValue.
        /// </summary>
        public Int16? Jahr{ get{ return Ditem.Jahr;} set{Ditem.Jahr = SetPropValue("Jahr", Ditem.Jahr, value);}}
        public string Tarif{ get{ return Ditem.Tarif;} set{Ditem.Tarif = SetPropValue("Tarif", Ditem.Tarif, value);}}
        public string Kehrung{ get{ return Ditem.Kehrung;} set{Ditem.Kehrung = SetPropValue("Kehrung", Ditem.Kehrung, value);}}
        public string Mitarbeiter{ get{ return Ditem.Mitarbeiter;} set{Ditem.Mitarbeiter = SetPropValue("Mitarbeiter", Ditem.Mitarbeiter, value);}}
        public string Plantag{ get{ return Ditem.Plantag;} set{Ditem.Plantag = SetPropValue("Plantag", Ditem.Plantag, value);}}
        public string Kehrtag{ get{ return Ditem.Kehrtag;} set{Ditem.Kehrtag = SetPropValue("Kehrtag", Ditem.Kehrtag, value);}}
        public string Versuche{ get{ return Ditem.Versuche;} set{Ditem.Versuche = SetPropValue("Versuche", Ditem.Versuche, value);}}
        /// <summary>
        /// Aktiviert and Geloescht are plain bool, unlike the nullable numeric and date properties,
        /// so they cannot hold null.
        /// </summary>
        public bool Aktiviert{ get{ return Ditem.Aktiviert;} set{Ditem.Aktiviert = SetPropValue("Aktiviert", Ditem.Aktiviert, value);}}
        public string Kehrinfo{ get{ return Ditem.Kehrinfo;} set{Ditem.Kehrinfo = SetPropValue("Kehrinfo", Ditem.Kehrinfo, value);}}
        /// <summary>
        /// Route, Kbid and Parteiid are the int? columns and are read with ReadIntValue.
        /// </summary>
        public int? Route{ get{ return Ditem.Route;} set{Ditem.Route = SetPropValue("Route", Ditem.Route, value);}}
        public string Planmitarbeiter{ get{ return Ditem.Planmitarbeiter;} set{Ditem.Planmitarbeiter = SetPropValue("Planmitarbeiter", Ditem.Planmitarbeiter, value);}}
        public string Objekt{ get{ return Ditem.Objekt;} set{Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value);}}
        public string Rauchfang{ get{ return Ditem.Rauchfang;} set{Ditem.Rauchfang = SetPropValue("Rauchfang", Ditem.Rauchfang, value);}}
        public string Feuerstaette{ get{ return Ditem.Feuerstaette;} set{Ditem.Feuerstaette = SetPropValue("Feuerstaette", Ditem.Feuerstaette, value);}}
        public string Tarifplan{ get{ return Ditem.Tarifplan;} set{Ditem.Tarifplan = SetPropValue("Tarifplan", Ditem.Tarifplan, value);}}
        public string Kunde{ get{ return Ditem.Kunde;} set{Ditem.Kunde = SetPropValue("Kunde", Ditem.Kunde, value);}}
        public Int16? Jahresmodus{ get{ return Ditem.Jahresmodus;} set{Ditem.Jahresmodus = SetPropValue("Jahresmodus", Ditem.Jahresmodus, value);}}
        public Int16? Jahrnext{ get{ return Ditem.Jahrnext;} set{Ditem.Jahrnext = SetPropValue("Jahrnext", Ditem.Jahrnext, value);}}
        public string Jahresplankehrung{ get{ return Ditem.Jahresplankehrung;} set{Ditem.Jahresplankehrung = SetPropValue("Jahresplankehrung", Ditem.Jahresplankehrung, value);}}
        public string Kehrungplan{ get{ return Ditem.Kehrungplan;} set{Ditem.Kehrungplan = SetPropValue("Kehrungplan", Ditem.Kehrungplan, value);}}
        public int? Parteiid{ get{ return Ditem.Parteiid;} set{Ditem.Parteiid = SetPropValue("Parteiid", Ditem.Parteiid, value);}}
        public Int16? Lfdnr{ get{ return Ditem.Lfdnr;} set{Ditem.Lfdnr = SetPropValue("Lfdnr", Ditem.Lfdnr, value);}}
        public string Erschwernis{ get{ return Ditem.Erschwernis;} set{Ditem.Erschwernis = SetPropValue("Erschwernis", Ditem.Erschwernis, value);}}
        public string Brennstoff{ get{ return Ditem.Brennstoff;} set{Ditem.Brennstoff = SetPropValue("Brennstoff", Ditem.Brennstoff, value);}}
        public string Text{ get{ return Ditem.Text;} set{Ditem.Text = SetPropValue("Text", Ditem.Text, value);}}
        /// <summary>
        /// Stk, Gm, Zuschlag and Gebzuschlag are Single while Pauschale is Double; LoadProperty
        /// reads them with ReadFloatValue and ReadDoubleValue to match.
        /// </summary>
        public Single? Stk{ get{ return Ditem.Stk;} set{Ditem.Stk = SetPropValue("Stk", Ditem.Stk, value);}}
        public Single? Gm{ get{ return Ditem.Gm;} set{Ditem.Gm = SetPropValue("Gm", Ditem.Gm, value);}}
        public Double? Pauschale{ get{ return Ditem.Pauschale;} set{Ditem.Pauschale = SetPropValue("Pauschale", Ditem.Pauschale, value);}}
        public Single? Zuschlag{ get{ return Ditem.Zuschlag;} set{Ditem.Zuschlag = SetPropValue("Zuschlag", Ditem.Zuschlag, value);}}
        public Single? Gebzuschlag{ get{ return Ditem.Gebzuschlag;} set{Ditem.Gebzuschlag = SetPropValue("Gebzuschlag", Ditem.Gebzuschlag, value);}}
        public string Bezeichnung{ get{ return Ditem.Bezeichnung;} set{Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value);}}
        public string Sortfang{ get{ return Ditem.Sortfang;} set{Ditem.Sortfang = SetPropValue("Sortfang", Ditem.Sortfang, value);}}
        public string Sortfeuer{ get{ return Ditem.Sortfeuer;} set{Ditem.Sortfeuer = SetPropValue("Sortfeuer", Ditem.Sortfeuer, value);}}
        public bool Geloescht{ get{ return Ditem.Geloescht;} set{Ditem.Geloescht = SetPropValue("Geloescht", Ditem.Geloescht, value);}}
        public string Rechnungstext{ get{ return Ditem.Rechnungstext;} set{Ditem.Rechnungstext = SetPropValue("Rechnungstext", Ditem.Rechnungstext, value);}}
        public string Extra{ get{ return Ditem.Extra;} set{Ditem.Extra = SetPropValue("Extra", Ditem.Extra, value);}}
        /// <summary>
        /// The only date field, and the only one loaded with TryGetDateTime rather than a Read
        /// method.
        /// </summary>
        public DateTime? Letztekehrung{ get{ return Ditem.Letztekehrung;} set{Ditem.Letztekehrung = SetPropValue("Letztekehrung", Ditem.Letztekehrung, value);}}
        public Int16? Abrstatus{ get{ return Ditem.Abrstatus;} set{Ditem.Abrstatus = SetPropValue("Abrstatus", Ditem.Abrstatus, value);}}
        public string Gruppe{ get{ return Ditem.Gruppe;} set{Ditem.Gruppe = SetPropValue("Gruppe", Ditem.Gruppe, value);}}
        public string Kurztext{ get{ return Ditem.Kurztext;} set{Ditem.Kurztext = SetPropValue("Kurztext", Ditem.Kurztext, value);}}
        public string Textfeld1{ get{ return Ditem.Textfeld1;} set{Ditem.Textfeld1 = SetPropValue("Textfeld1", Ditem.Textfeld1, value);}}
        public string Textfeld2{ get{ return Ditem.Textfeld2;} set{Ditem.Textfeld2 = SetPropValue("Textfeld2", Ditem.Textfeld2, value);}}
        public string Textfeld3{ get{ return Ditem.Textfeld3;} set{Ditem.Textfeld3 = SetPropValue("Textfeld3", Ditem.Textfeld3, value);}}
        public string Zusatzinfo{ get{ return Ditem.Zusatzinfo;} set{Ditem.Zusatzinfo = SetPropValue("Zusatzinfo", Ditem.Zusatzinfo, value);}}
        public string Anmerkung{ get{ return Ditem.Anmerkung;} set{Ditem.Anmerkung = SetPropValue("Anmerkung", Ditem.Anmerkung, value);}}
        /// <summary>
        /// Last of the properties; a new column needs a property here and a matching case in
        /// LoadProperty, or LoadProperty hands its name to the base class.
        /// </summary>
        public string Verbergen{ get{ return Ditem.Verbergen;} set{Ditem.Verbergen = SetPropValue("Verbergen", Ditem.Verbergen, value);}}

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // CheckPrefix turns the column name into the key compared below; all keys are upper
            // case, and each matching case fills the data item directly and returns true,
            // bypassing SetPropValue.
            switch(CheckPrefix(propName))
			{
				// The reader method follows the property type: ReadIntValue for int?,
				// ReadShortValue for Int16?, ReadStringValue for string.
				case "KBID":	Ditem.Kbid = reader.ReadIntValue(index); return true;
				case "JAHR":	Ditem.Jahr = reader.ReadShortValue(index); return true;
				case "TARIF":	Ditem.Tarif = reader.ReadStringValue(index); return true;
				case "KEHRUNG":	Ditem.Kehrung = reader.ReadStringValue(index); return true;
				case "MITARBEITER":	Ditem.Mitarbeiter = reader.ReadStringValue(index); return true;
				case "PLANTAG":	Ditem.Plantag = reader.ReadStringValue(index); return true;
				case "KEHRTAG":	Ditem.Kehrtag = reader.ReadStringValue(index); return true;
				case "VERSUCHE":	Ditem.Versuche = reader.ReadStringValue(index); return true;
				// ReadBoolValue fills the two non-nullable bool fields, here and for GELOESCHT.
				case "AKTIVIERT":	Ditem.Aktiviert = reader.ReadBoolValue(index); return true;
				case "KEHRINFO":	Ditem.Kehrinfo = reader.ReadStringValue(index); return true;
				case "ROUTE":	Ditem.Route = reader.ReadIntValue(index); return true;
				case "PLANMITARBEITER":	Ditem.Planmitarbeiter = reader.ReadStringValue(index); return true;
				case "OBJEKT":	Ditem.Objekt = reader.ReadStringValue(index); return true;
				case "RAUCHFANG":	Ditem.Rauchfang = reader.ReadStringValue(index); return true;
				case "FEUERSTAETTE":	Ditem.Feuerstaette = reader.ReadStringValue(index); return true;
				case "TARIFPLAN":	Ditem.Tarifplan = reader.ReadStringValue(index); return true;
				case "KUNDE":	Ditem.Kunde = reader.ReadStringValue(index); return true;
				case "JAHRESMODUS":	Ditem.Jahresmodus = reader.ReadShortValue(index); return true;
				case "JAHRNEXT":	Ditem.Jahrnext = reader.ReadShortValue(index); return true;
				case "JAHRESPLANKEHRUNG":	Ditem.Jahresplankehrung = reader.ReadStringValue(index); return true;
				case "KEHRUNGPLAN":	Ditem.Kehrungplan = reader.ReadStringValue(index); return true;
				case "PARTEIID":	Ditem.Parteiid = reader.ReadIntValue(index); return true;
				case "LFDNR":	Ditem.Lfdnr = reader.ReadShortValue(index); return true;
				case "ERSCHWERNIS":	Ditem.Erschwernis = reader.ReadStringValue(index); return true;
				case "BRENNSTOFF":	Ditem.Brennstoff = reader.ReadStringValue(index); return true;
				case "TEXT":	Ditem.Text = reader.ReadStringValue(index); return true;
				// The Single columns use ReadFloatValue; PAUSCHALE below is the one Double and
				// uses ReadDoubleValue.
				case "STK":	Ditem.Stk = reader.ReadFloatValue(index); return true;
				case "GM":	Ditem.Gm = reader.ReadFloatValue(index); return true;
				case "PAUSCHALE":	Ditem.Pauschale = reader.ReadDoubleValue(index); return true;
				case "ZUSCHLAG":	Ditem.Zuschlag = reader.ReadFloatValue(index); return true;
				case "GEBZUSCHLAG":	Ditem.Gebzuschlag = reader.ReadFloatValue(index); return true;
				case "BEZEICHNUNG":	Ditem.Bezeichnung = reader.ReadStringValue(index); return true;
				case "SORTFANG":	Ditem.Sortfang = reader.ReadStringValue(index); return true;
				case "SORTFEUER":	Ditem.Sortfeuer = reader.ReadStringValue(index); return true;
				case "GELOESCHT":	Ditem.Geloescht = reader.ReadBoolValue(index); return true;
				case "RECHNUNGSTEXT":	Ditem.Rechnungstext = reader.ReadStringValue(index); return true;
				case "EXTRA":	Ditem.Extra = reader.ReadStringValue(index); return true;
				case "LETZTEKEHRUNG":	Ditem.Letztekehrung = reader.TryGetDateTime(index); return true;
				case "ABRSTATUS":	Ditem.Abrstatus = reader.ReadShortValue(index); return true;
				case "GRUPPE":	Ditem.Gruppe = reader.ReadStringValue(index); return true;
				case "KURZTEXT":	Ditem.Kurztext = reader.ReadStringValue(index); return true;
				case "TEXTFELD1":	Ditem.Textfeld1 = reader.ReadStringValue(index); return true;
				case "TEXTFELD2":	Ditem.Textfeld2 = reader.ReadStringValue(index); return true;
				case "TEXTFELD3":	Ditem.Textfeld3 = reader.ReadStringValue(index); return true;
				case "ZUSATZINFO":	Ditem.Zusatzinfo = reader.ReadStringValue(index); return true;
				case "ANMERKUNG":	Ditem.Anmerkung = reader.ReadStringValue(index); return true;
				case "VERBERGEN":	Ditem.Verbergen = reader.ReadStringValue(index); return true;
                // Names not listed go to the base class, and its answer is returned.
                default: return base.LoadProperty(reader, propName, index);
            }
        }

        // Tag (ddMM) der Kehrung im Monat (1-12) aus der Liste Kehrtag, "" wenn nicht gekehrt
        public string GetKehrTag(int monat)
        {
            // Kehrtag is passed unchanged with the month as index; how the list is split and what
            // a month outside 1 to 12 yields is up to GetIndexString.
            return MhFunctions.GetIndexString(Kehrtag, monat);
        }

        #region IRecChangeInfo Member

        public virtual string GetChangeInfo()
        {
            // Two spaces separate the parts and a null part adds nothing, so Tarif "A1" with a
            // null Bezeichnung gives "A1  ".
            return Tarif + "  " + Bezeichnung;
        }

        #endregion
    }
}
