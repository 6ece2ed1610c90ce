/*
 * Wraps a DiKontoname data item as a RecordId entity, so that the record identifier and every
 * field live on that one object. The constructor first touches Ditem, which builds the item
 * through CreateDataItem, and then sets starting values. Properties read the item directly and
 * write through SetPropValue. LoadProperty fills the item one reader column at a time and hands
 * unknown names to the base class. InternalCheckValue limits Privatanteil to 0 to 100 and passes
 * every other name on to the base check.
 */
using System;
using System.Data;
using System.Diagnostics;
using MeldaVex.DBConnection;
using LorleVel;
using MeldaVex;

namespace ValreVio
{
    public class EKontoname : RecordId
    {
        /// <summary>
        /// Stays null until Ditem is first read, which the constructor does at once.
        /// </summary>
        DiKontoname ditem;
        /// <summary>
        /// Builds the item on first access through the virtual CreateDataItem and casts the result,
        /// so an override must return a DiKontoname or a subclass of it; otherwise this cast throws
        /// InvalidCastException on first use.
        /// </summary>
        public DiKontoname Ditem { get { return ditem ?? (ditem = (DiKontoname)CreateDataItem()); } }
        protected override DiBase CreateDataItem()
        {
            return new DiKontoname();
        }

        /// <summary>
        /// Routes the record identifier to Ditem.Id, so the id travels with the same object that
        /// LoadProperty fills.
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
        /// Reading Ditem here creates the data item before any default is written; fields not
        /// assigned below, such as Ustkonto, Privatanteil and Taxcode, keep whatever DiKontoname
        /// starts them with.
        /// </summary>
        public EKontoname()
        {
                  // new Entity - init with default values
                  Ditem.Bezeichnung = null;
            Ditem.Nummer = null;
            // The numeric fields, Kontoart, Ust_proz and the three code fields, start at an
            // explicit 0, and the flags start at false.
            Ditem.Kontoart = 0;
            Ditem.Ust_proz = 0;
            Ditem.Aktiv = false;
            Ditem.Sichtbar = false;
            Ditem.Uvacode = 0;
            Ditem.Uvasoll = false;
            Ditem.Bawcode = 0;
            Ditem.Bawsoll = false;
            Ditem.Eacode = 0;
            Ditem.Easoll = false;
        }
        #region implementing properties
      /// <summary>
      /// Each getter below returns the Ditem field unchecked, while each setter passes the property
      /// name, the current value and the new value to SetPropValue and stores whatever that call
      /// returns.
      /// </summary>
      public string Bezeichnung
      {
         get {return  Ditem.Bezeichnung; }
         set { Ditem.Bezeichnung = this.SetPropValue("Bezeichnung", Ditem.Bezeichnung, value); }
      }
      public string Nummer
      {
         get {return  Ditem.Nummer; }
         set { Ditem.Nummer = this.SetPropValue("Nummer", Ditem.Nummer, value); }
      }
      public short? Kontoart
      {
         get {return  Ditem.Kontoart; }
         set { Ditem.Kontoart = this.SetPropValue("Kontoart", Ditem.Kontoart, value); }
      }
      public float? Ust_proz
      {
         get {return  Ditem.Ust_proz; }
         set { Ditem.Ust_proz = this.SetPropValue("Ust_proz", Ditem.Ust_proz, value); }
      }
      public bool Aktiv
      {
         get {return  Ditem.Aktiv; }
         set { Ditem.Aktiv = this.SetPropValue("Aktiv", Ditem.Aktiv, value); }
      }
      public bool Sichtbar
      {
         get {return  Ditem.Sichtbar; }
         set { Ditem.Sichtbar = this.SetPropValue("Sichtbar", Ditem.Sichtbar, value); }
      }
      public int? Ustkonto
      {
         get {return  Ditem.Ustkonto; }
         set { Ditem.Ustkonto = this.SetPropValue("Ustkonto", Ditem.Ustkonto, value); }
      }
      public short? Uvacode
      {
         get {return  Ditem.Uvacode; }
         set { Ditem.Uvacode = this.SetPropValue("Uvacode", Ditem.Uvacode, value); }
      }
      public bool Uvasoll
      {
         get {return  Ditem.Uvasoll; }
         set { Ditem.Uvasoll = this.SetPropValue("Uvasoll", Ditem.Uvasoll, value); }
      }
      public short? Bawcode
      {
         get {return  Ditem.Bawcode; }
         set { Ditem.Bawcode = this.SetPropValue("Bawcode", Ditem.Bawcode, value); }
      }
      public bool Bawsoll
      {
         get {return  Ditem.Bawsoll; }
         set { Ditem.Bawsoll = this.SetPropValue("Bawsoll", Ditem.Bawsoll, value); }
      }
      public short? Eacode
      {
         get {return  Ditem.Eacode; }
         set { Ditem.Eacode = this.SetPropValue("Eacode", Ditem.Eacode, value); }
      }
      public bool Easoll
      {
         get {return  Ditem.Easoll; }
         set { Ditem.Easoll = this.SetPropValue("Easoll", Ditem.Easoll, value); }
      }
      /// <summary>
      /// Privatanteil is the only name with its own case in InternalCheckValue.
      /// </summary>
      public float? Privatanteil
      {
         get {return  Ditem.Privatanteil; }
         set { Ditem.Privatanteil = this.SetPropValue("Privatanteil", Ditem.Privatanteil, value); }
      }
      public int? Lastchangeid
      {
         get {return  Ditem.Lastchangeid; }
         set { Ditem.Lastchangeid = this.SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
      }
      public string Taxcode
      {
         get {return  Ditem.Taxcode; }
         set { Ditem.Taxcode = this.SetPropValue("Taxcode", Ditem.Taxcode, value); }
      }
      public int? Zusatzkto
      {
         get {return  Ditem.Zusatzkto; }
         set { Ditem.Zusatzkto = this.SetPropValue("Zusatzkto", Ditem.Zusatzkto, value); }
      }
      public float? Zusatzproz
      {
         get {return  Ditem.Zusatzproz; }
         set { Ditem.Zusatzproz = this.SetPropValue("Zusatzproz", Ditem.Zusatzproz, value); }
      }
      public short? Verrechnungsart
      {
         get {return  Ditem.Verrechnungsart; }
         set { Ditem.Verrechnungsart = this.SetPropValue("Verrechnungsart", Ditem.Verrechnungsart, value); }
      }
      public string Rechhinweis
      {
         get {return  Ditem.Rechhinweis; }
         set { Ditem.Rechhinweis = this.SetPropValue("Rechhinweis", Ditem.Rechhinweis, value); }
      }
      public string Stgrundlage
      {
         get {return  Ditem.Stgrundlage; }
         set { Ditem.Stgrundlage = this.SetPropValue("Stgrundlage", Ditem.Stgrundlage, value); }
      }
      public string Rctyp
      {
         get {return  Ditem.Rctyp; }
         set { Ditem.Rctyp = this.SetPropValue("Rctyp", Ditem.Rctyp, value); }
      }
        #endregion
        /// <summary>
        /// The value CheckPrefix returns for propName is matched against the upper-case column
        /// names below. A match reads column index with the helper for the field's type, stores it
        /// in Ditem and returns true. Any other name goes unchanged to base.LoadProperty, and its
        /// result is returned.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {

            switch (CheckPrefix(propName))
            {
            case "BEZEICHNUNG":
                Ditem.Bezeichnung = reader.ReadStringValue(index);
                break;
            case "NUMMER":
                Ditem.Nummer = reader.ReadStringValue(index);
                break;
            case "KONTOART":
                Ditem.Kontoart = reader.ReadShortValue(index);
                break;
            case "UST_PROZ":
                Ditem.Ust_proz = reader.ReadFloatValue(index);
                break;
            case "AKTIV":
                Ditem.Aktiv = reader.ReadBoolValue(index);
                break;
            case "SICHTBAR":
                Ditem.Sichtbar = reader.ReadBoolValue(index);
                break;
            case "USTKONTO":
                Ditem.Ustkonto = reader.ReadIntValue(index);
                break;
            case "UVACODE":
                Ditem.Uvacode = reader.ReadShortValue(index);
                break;
            case "UVASOLL":
                Ditem.Uvasoll = reader.ReadBoolValue(index);
                break;
            case "BAWCODE":
                Ditem.Bawcode = reader.ReadShortValue(index);
                break;
            case "BAWSOLL":
                Ditem.Bawsoll = reader.ReadBoolValue(index);
                break;
            case "EACODE":
                Ditem.Eacode = reader.ReadShortValue(index);
                break;
            case "EASOLL":
                Ditem.Easoll = reader.ReadBoolValue(index);
                break;
            case "PRIVATANTEIL":
                Ditem.Privatanteil = reader.ReadFloatValue(index);
                break;
            case "LASTCHANGEID":
                Ditem.Lastchangeid = reader.ReadIntValue(index);
                break;
            case "TAXCODE":
                Ditem.Taxcode = reader.ReadStringValue(index);
                break;
            case "ZUSATZKTO":
                Ditem.Zusatzkto = reader.ReadIntValue(index);
                break;
            case "ZUSATZPROZ":
                Ditem.Zusatzproz = reader.ReadFloatValue(index);
                break;
            case "VERRECHNUNGSART":
                Ditem.Verrechnungsart = reader.ReadShortValue(index);
                break;
            case "RECHHINWEIS":
                Ditem.Rechhinweis = reader.ReadStringValue(index);
                break;
            case "STGRUNDLAGE":
                Ditem.Stgrundlage = reader.ReadStringValue(index);
                break;
            case "RCTYP":
                Ditem.Rctyp = reader.ReadStringValue(index);
                break;
                default:
                  return base.LoadProperty(reader, propName, index);
            }
            return true;
        }

        /// <summary>
        /// A null value returns true without consulting the base. Otherwise paramName is
        /// upper-cased, so "privatanteil" and "Privatanteil" hit the same case. Any exception, such
        /// as from a null paramName or a value that cannot be converted to double, is caught,
        /// written to debug output and reported as false.
        /// </summary>
        protected override bool InternalCheckValue(object value, string paramName)
        {
            try
            {
                if (value != null)
                {
                    switch (paramName.ToUpper())
                    {
            case "PRIVATANTEIL": 
                                {
                                    double d = Convert.ToDouble(value);
                                    // The range is inclusive: 0 and 100 pass, while -0.1 and 100.5
                                    // fail; NaN also fails because both comparisons are false.
                                    if (!(d >= 0 && d <= 100))
                                        return false;
                                    // A value in range leaves the switch and reaches the return
                                    // true below.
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
                Debug.WriteLine("EKontoname.CheckValue Failed : " + ex.Message);
            }
            // Reached only when the try block threw, so a value that fails to convert counts as
            // invalid.
            return false;
        }


        }
}
