/*
 * Wraps a DiKunde as a RecordId entity and exposes change information through IRecChangeInfo. The
 * constructor first touches Ditem, which builds the item through CreateDataItem, and then sets
 * starting values. The id accessors and all properties use that same item, and the setters go
 * through SetPropValue. LoadProperty fills the item one reader column at a time and hands unknown
 * names to the base class. InternalCheckValue limits Zahlungsart and Mahntyp to fixed code strings
 * and Mahnung to years from 1940 on, and passes other names to the base check.
 */
using System;
using System.Data;
using System.Diagnostics;
using MeldaVex.DBConnection;
using LorleVel;
using MeldaVex;

namespace ValreVio
{
    public class EKunde : RecordId, IRecChangeInfo
    {
        /// <summary>
        /// Stays null until Ditem is first read, which the constructor does at once.
        /// </summary>
        DiKunde ditem;
        /// <summary>
        /// Builds the item lazily through the virtual CreateDataItem and casts the result, so an
        /// override must return a DiKunde or a subclass of it; otherwise the cast throws
        /// InvalidCastException on first use.
        /// </summary>
        public DiKunde Ditem { get { return ditem ?? (ditem = (DiKunde)CreateDataItem()); } }
        protected override DiBase CreateDataItem()
        {
            return new DiKunde();
        }

        /// <summary>
        /// Keeps the record identifier on Ditem.Id, so the id and the loaded columns live on one
        /// object.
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
        /// Only Person and Saldo differ from the DiKunde auto-property defaults: they start at 0
        /// instead of null. The other assignments restate null, 0 or false, and fields such as
        /// Akonto, Bank and Mahnung stay null.
        /// </summary>
        public EKunde()
        {
                  // new Entity - init with default values
                  Ditem.Nummer = null;
            Ditem.Person = 0;
            Ditem.Zahlungsart = 0;
            Ditem.Detailliert = false;
            Ditem.Mahntyp = null;
            Ditem.Druckrechnung = false;
            Ditem.Ktmail = false;
            Ditem.Remail = false;
            Ditem.Saldo = 0;
            Ditem.Erechnung = false;
        }
        #region implementing properties
      /// <summary>
      /// Each getter below returns the Ditem field unchecked, while each setter passes the property
      /// name, the current value and the new value to SetPropValue and stores whatever that call
      /// returns.
      /// </summary>
      public string Nummer
      {
         get {return  Ditem.Nummer; }
         set { Ditem.Nummer = this.SetPropValue("Nummer", Ditem.Nummer, value); }
      }
      public int? Person
      {
         get {return  Ditem.Person; }
         set { Ditem.Person = this.SetPropValue("Person", Ditem.Person, value); }
      }
      public byte Zahlungsart
      {
         get {return  Ditem.Zahlungsart; }
         set { Ditem.Zahlungsart = this.SetPropValue("Zahlungsart", Ditem.Zahlungsart, value); }
      }
      public double? Akonto
      {
         get {return  Ditem.Akonto; }
         set { Ditem.Akonto = this.SetPropValue("Akonto", Ditem.Akonto, value); }
      }
      public string Rechtext
      {
         get {return  Ditem.Rechtext; }
         set { Ditem.Rechtext = this.SetPropValue("Rechtext", Ditem.Rechtext, value); }
      }
      public short? Formularart
      {
         get {return  Ditem.Formularart; }
         set { Ditem.Formularart = this.SetPropValue("Formularart", Ditem.Formularart, value); }
      }
      public bool Detailliert
      {
         get {return  Ditem.Detailliert; }
         set { Ditem.Detailliert = this.SetPropValue("Detailliert", Ditem.Detailliert, value); }
      }
      public int? Bank
      {
         get {return  Ditem.Bank; }
         set { Ditem.Bank = this.SetPropValue("Bank", Ditem.Bank, value); }
      }
      public string Mahntyp
      {
         get {return  Ditem.Mahntyp; }
         set { Ditem.Mahntyp = this.SetPropValue("Mahntyp", Ditem.Mahntyp, value); }
      }
      public float? Rabatt
      {
         get {return  Ditem.Rabatt; }
         set { Ditem.Rabatt = this.SetPropValue("Rabatt", Ditem.Rabatt, value); }
      }
      public float? Verzugszinsen
      {
         get {return  Ditem.Verzugszinsen; }
         set { Ditem.Verzugszinsen = this.SetPropValue("Verzugszinsen", Ditem.Verzugszinsen, value); }
      }
      public double? Mahnspesen
      {
         get {return  Ditem.Mahnspesen; }
         set { Ditem.Mahnspesen = this.SetPropValue("Mahnspesen", Ditem.Mahnspesen, value); }
      }
      public bool Druckrechnung
      {
         get {return  Ditem.Druckrechnung; }
         set { Ditem.Druckrechnung = this.SetPropValue("Druckrechnung", Ditem.Druckrechnung, value); }
      }
      public string Uidnr
      {
         get {return  Ditem.Uidnr; }
         set { Ditem.Uidnr = this.SetPropValue("Uidnr", Ditem.Uidnr, value); }
      }
      public DateTime? Mahnung
      {
         get {return  Ditem.Mahnung; }
         set { Ditem.Mahnung = this.SetPropValue("Mahnung", Ditem.Mahnung, value); }
      }
      public float? Skonto
      {
         get {return  Ditem.Skonto; }
         set { Ditem.Skonto = this.SetPropValue("Skonto", Ditem.Skonto, value); }
      }
      public bool Ktmail
      {
         get {return  Ditem.Ktmail; }
         set { Ditem.Ktmail = this.SetPropValue("Ktmail", Ditem.Ktmail, value); }
      }
      public bool Remail
      {
         get {return  Ditem.Remail; }
         set { Ditem.Remail = this.SetPropValue("Remail", Ditem.Remail, value); }
      }
      public int? Lastchangeid
      {
         get {return  Ditem.Lastchangeid; }
         set { Ditem.Lastchangeid = this.SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
      }
      public string Suchcode
      {
         get {return  Ditem.Suchcode; }
         set { Ditem.Suchcode = this.SetPropValue("Suchcode", Ditem.Suchcode, value); }
      }
      public short? Verrechnungsart
      {
         get {return  Ditem.Verrechnungsart; }
         set { Ditem.Verrechnungsart = this.SetPropValue("Verrechnungsart", Ditem.Verrechnungsart, value); }
      }
      public int? Mandatid
      {
         get {return  Ditem.Mandatid; }
         set { Ditem.Mandatid = this.SetPropValue("Mandatid", Ditem.Mandatid, value); }
      }
      public double? Saldo
      {
         get {return  Ditem.Saldo; }
         set { Ditem.Saldo = this.SetPropValue("Saldo", Ditem.Saldo, value); }
      }
      public string Auftragsreferenz
      {
         get {return  Ditem.Auftragsreferenz; }
         set { Ditem.Auftragsreferenz = this.SetPropValue("Auftragsreferenz", Ditem.Auftragsreferenz, value); }
      }
      public string Emailsyntax
      {
         get {return  Ditem.Emailsyntax; }
         set { Ditem.Emailsyntax = this.SetPropValue("Emailsyntax", Ditem.Emailsyntax, value); }
      }
      public string Steuernr
      {
         get {return  Ditem.Steuernr; }
         set { Ditem.Steuernr = this.SetPropValue("Steuernr", Ditem.Steuernr, value); }
      }
      public bool Erechnung
      {
         get {return  Ditem.Erechnung; }
         set { Ditem.Erechnung = this.SetPropValue("Erechnung", Ditem.Erechnung, value); }
      }
        #endregion
        /// <summary>
        /// The value CheckPrefix returns for propName is matched against the upper-case column
        /// names below. A match reads column index with the helper for the field's type, stores it
        /// in Ditem and returns true. Any other name goes unchanged to base.LoadProperty, whose
        /// result is returned.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {

            switch (CheckPrefix(propName))
            {
            case "NUMMER":
                Ditem.Nummer = reader.ReadStringValue(index);
                break;
            case "PERSON":
                Ditem.Person = reader.ReadIntValue(index);
                break;
            case "ZAHLUNGSART":
                // ZAHLUNGSART is read with IDataReader.GetByte instead of a Read*Value helper,
                // matching the non-nullable byte field.
                Ditem.Zahlungsart = reader.GetByte(index);
                break;
            case "AKONTO":
                Ditem.Akonto = reader.ReadDoubleValue(index);
                break;
            case "RECHTEXT":
                Ditem.Rechtext = reader.ReadStringValue(index);
                break;
            case "FORMULARART":
                Ditem.Formularart = reader.ReadShortValue(index);
                break;
            case "DETAILLIERT":
                Ditem.Detailliert = reader.ReadBoolValue(index);
                break;
            case "BANK":
                Ditem.Bank = reader.ReadIntValue(index);
                break;
            case "MAHNTYP":
                Ditem.Mahntyp = reader.ReadStringValue(index);
                break;
            case "RABATT":
                Ditem.Rabatt = reader.ReadFloatValue(index);
                break;
            case "VERZUGSZINSEN":
                Ditem.Verzugszinsen = reader.ReadFloatValue(index);
                break;
            case "MAHNSPESEN":
                Ditem.Mahnspesen = reader.ReadDoubleValue(index);
                break;
            case "DRUCKRECHNUNG":
                Ditem.Druckrechnung = reader.ReadBoolValue(index);
                break;
            case "UIDNR":
                Ditem.Uidnr = reader.ReadStringValue(index);
                break;
            case "MAHNUNG":
                // MAHNUNG, the only date column, is read through TryGetDateTime into the nullable
                // DateTime.
                Ditem.Mahnung = reader.TryGetDateTime(index);
                break;
            case "SKONTO":
                Ditem.Skonto = reader.ReadFloatValue(index);
                break;
            case "KTMAIL":
                Ditem.Ktmail = reader.ReadBoolValue(index);
                break;
            case "REMAIL":
                Ditem.Remail = reader.ReadBoolValue(index);
                break;
            case "LASTCHANGEID":
                Ditem.Lastchangeid = reader.ReadIntValue(index);
                break;
            case "SUCHCODE":
                Ditem.Suchcode = reader.ReadStringValue(index);
                break;
            case "VERRECHNUNGSART":
                Ditem.Verrechnungsart = reader.ReadShortValue(index);
                break;
            case "MANDATID":
                Ditem.Mandatid = reader.ReadIntValue(index);
                break;
            case "SALDO":
                Ditem.Saldo = reader.ReadDoubleValue(index);
                break;
            case "AUFTRAGSREFERENZ":
                Ditem.Auftragsreferenz = reader.ReadStringValue(index);
                break;
            case "EMAILSYNTAX":
                Ditem.Emailsyntax = reader.ReadStringValue(index);
                break;
            case "STEUERNR":
                Ditem.Steuernr = reader.ReadStringValue(index);
                break;
            case "ERECHNUNG":
                Ditem.Erechnung = reader.ReadBoolValue(index);
                break;
                default:
                  return base.LoadProperty(reader, propName, index);
            }
            return true;
        }

        /// <summary>
        /// A null value returns true at once, whatever the name. Otherwise paramName is upper-cased
        /// before matching. An exception from a null paramName or a failed conversion is caught,
        /// written to debug output and turned into false.
        /// </summary>
        protected override bool InternalCheckValue(object value, string paramName)
        {
            try
            {
                if (value != null)
                {
                    switch (paramName.ToUpper())
                    {
            case "ZAHLUNGSART":
                                {
                                    // Each test compares with a string literal through
                                    // object.Equals, so a value passes only when it equals one of
                                    // the strings "0" to "5"; "6" returns false without reaching
                                    // the base check.
                                    if (object.Equals(value, "0"))
                                        return true;
                                    if (object.Equals(value, "1"))
                                        return true;
                                    if (object.Equals(value, "2"))
                                        return true;
                                    if (object.Equals(value, "3"))
                                        return true;
                                    if (object.Equals(value, "4"))
                                        return true;
                                    if (object.Equals(value, "5"))
                                        return true;
                                    return false;
                                }
            case "MAHNTYP":
                                {
                                    // Mahntyp accepts the four strings "0" to "3"; the order of
                                    // the tests does not matter because each one returns on its
                                    // own.
                                    if (object.Equals(value, "1"))
                                        return true;
                                    if (object.Equals(value, "2"))
                                        return true;
                                    if (object.Equals(value, "3"))
                                        return true;
                                    if (object.Equals(value, "0"))
                                        return true;
                                    return false;
                                }
            case "MAHNUNG": 
                                {
                                    // Years from 1940 on pass: 1939-12-31 fails, while 1940-01-01
                                    // passes. A value that Convert.ToDateTime cannot read throws
                                    // and is caught, giving false.
                                    if (Convert.ToDateTime(value).Year < 1940)
                                        return false;
                                    // Only this case breaks out to return true; the ZAHLUNGSART
                                    // and MAHNTYP cases always return inside their blocks.
                                    break;
                                }
                        default:
                            return base.InternalCheckValue(value, paramName);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // currently: do nothing !
                Debug.WriteLine("EKunde.CheckValue Failed : " + ex.Message);
            }
            // Reached only when the try block threw, so an unreadable value counts as invalid.
            return false;
        }


        #region IRecChangeInfo Members
        /// <summary>
        /// Objekt is always null for this record.
        /// </summary>
        public string Objekt => null;

        /// <summary>
        /// Returns the current Nummer, which is null on a new record until it is set; the method is
        /// virtual, so a subclass can return other text.
        /// </summary>
        public virtual string GetChangeInfo() => Nummer;
        #endregion
    }
}
