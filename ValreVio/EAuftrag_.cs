/*
 * Wraps a DiAuftrag data item as a RecordId record. The item is created lazily, the record's Id
 * lives in the item's Id, and each public property reads the item and writes through SetPropValue.
 * Rows arrive through LoadProperty, which maps a column name to the matching field and typed
 * reader call, and hands every other name to the base class. InternalCheckValue adds one rule, a
 * year range for Jahr, and passes every other name on. The constructor seeds a few fields directly
 * in the item.
 */
namespace ValreVio
{
  using System;

  using System.Data;

  using MeldaVex.DBConnection;
  using LorleVel;
  using QuaneNo.Base;

  public class EAuftrag : RecordId
  {
    /// <summary>
    /// Null until Ditem is first read; from then on every accessor works on that same object.
    /// </summary>
    private DiAuftrag ditem = null;
    /// <summary>
    /// Creates the item on first use, so whichever member runs first, the IdGetter and IdSetter
    /// overrides included, finds one. The as cast gives null if CreateDataItem returns another
    /// type, and then every access calls it again.
    /// </summary>
    public DiAuftrag Ditem => ditem ?? (ditem = CreateDataItem() as DiAuftrag);

    /// <summary>
    /// Factory called by the lazy Ditem property; returning anything but a DiAuftrag leaves Ditem
    /// null.
    /// </summary>
    protected override DiBase CreateDataItem()
    {
      return new DiAuftrag();
    }

    /// <summary>
    /// The record's id lives in the data item, so reading it forces the item to exist.
    /// </summary>
    protected override Nullable<int> IdGetter()
    {
      return Ditem.Id;
    }

    protected override void IdSetter(Nullable<int> value)
    {
      Ditem.Id = value;
    }

    /// <summary>
    /// Defaults go straight into Ditem rather than through the properties, so SetPropValue never
    /// sees them. Jahr, Firma, Termintyp and Isbrutto start at 0, and Objekt and Kunde at null.
    /// </summary>
    public EAuftrag() : base()
    {
      Ditem.Objekt = null;
      Ditem.Jahr = 0;
      Ditem.Firma = 0;
      Ditem.Kunde = null;
      Ditem.Termintyp = 0;
      Ditem.Isbrutto = 0;
    }
    public string Objekt
    {
      get
      {
        return Ditem.Objekt;
      }
      set
      {
        // Each setter hands the property name, the current item value and the new one to
        // SetPropValue, and stores whatever it returns. The name is a string literal, so renaming
        // the property leaves it unchanged.
        Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value);
      }
    }
    public Nullable<short> Jahr
    {
      get
      {
        return Ditem.Jahr;
      }
      set
      {
        Ditem.Jahr = SetPropValue("Jahr", Ditem.Jahr, value);
      }
    }
    public Nullable<int> Parteiid
    {
      get
      {
        return Ditem.Parteiid;
      }
      set
      {
        Ditem.Parteiid = SetPropValue("Parteiid", Ditem.Parteiid, value);
      }
    }
    public Nullable<short> Firma
    {
      get
      {
        return Ditem.Firma;
      }
      set
      {
        Ditem.Firma = SetPropValue("Firma", Ditem.Firma, value);
      }
    }
    public string Kunde
    {
      get
      {
        return Ditem.Kunde;
      }
      set
      {
        Ditem.Kunde = SetPropValue("Kunde", Ditem.Kunde, value);
      }
    }
    public Nullable<short> Status
    {
      get
      {
        return Ditem.Status;
      }
      set
      {
        Ditem.Status = SetPropValue("Status", Ditem.Status, value);
      }
    }
    public Nullable<int> Terminid
    {
      get
      {
        return Ditem.Terminid;
      }
      set
      {
        Ditem.Terminid = SetPropValue("Terminid", Ditem.Terminid, value);
      }
    }
    public Nullable<int> Erledigtid
    {
      get
      {
        return Ditem.Erledigtid;
      }
      set
      {
        Ditem.Erledigtid = SetPropValue("Erledigtid", Ditem.Erledigtid, value);
      }
    }
    public Nullable<int> Rechnungid
    {
      get
      {
        return Ditem.Rechnungid;
      }
      set
      {
        Ditem.Rechnungid = SetPropValue("Rechnungid", Ditem.Rechnungid, value);
      }
    }
    public string Text
    {
      get
      {
        return Ditem.Text;
      }
      set
      {
        Ditem.Text = SetPropValue("Text", Ditem.Text, value);
      }
    }
    public string Fusstext
    {
      get
      {
        return Ditem.Fusstext;
      }
      set
      {
        Ditem.Fusstext = SetPropValue("Fusstext", Ditem.Fusstext, value);
      }
    }
    public string Beitext
    {
      get
      {
        return Ditem.Beitext;
      }
      set
      {
        Ditem.Beitext = SetPropValue("Beitext", Ditem.Beitext, value);
      }
    }
    /// <summary>
    /// LoadProperty pairs each property with a reader call of its own type: ReadFloatValue here,
    /// ReadDoubleValue for Bezahlt, and ReadShortValue for the short fields.
    /// </summary>
    public Nullable<float> Skonto
    {
      get
      {
        return Ditem.Skonto;
      }
      set
      {
        Ditem.Skonto = SetPropValue("Skonto", Ditem.Skonto, value);
      }
    }
    public Nullable<int> Ertragsgruppe
    {
      get
      {
        return Ditem.Ertragsgruppe;
      }
      set
      {
        Ditem.Ertragsgruppe = SetPropValue("Ertragsgruppe", Ditem.Ertragsgruppe, value);
      }
    }
    public string Auftragsnr
    {
      get
      {
        return Ditem.Auftragsnr;
      }
      set
      {
        Ditem.Auftragsnr = SetPropValue("Auftragsnr", Ditem.Auftragsnr, value);
      }
    }
    public string Belegnr
    {
      get
      {
        return Ditem.Belegnr;
      }
      set
      {
        Ditem.Belegnr = SetPropValue("Belegnr", Ditem.Belegnr, value);
      }
    }
    public Nullable<short> Termintyp
    {
      get
      {
        return Ditem.Termintyp;
      }
      set
      {
        Ditem.Termintyp = SetPropValue("Termintyp", Ditem.Termintyp, value);
      }
    }
    public Nullable<short> Isbrutto
    {
      get
      {
        return Ditem.Isbrutto;
      }
      set
      {
        Ditem.Isbrutto = SetPropValue("Isbrutto", Ditem.Isbrutto, value);
      }
    }
    public Nullable<short> Vonmonat
    {
      get
      {
        return Ditem.Vonmonat;
      }
      set
      {
        Ditem.Vonmonat = SetPropValue("Vonmonat", Ditem.Vonmonat, value);
      }
    }
    public Nullable<short> Bismonat
    {
      get
      {
        return Ditem.Bismonat;
      }
      set
      {
        Ditem.Bismonat = SetPropValue("Bismonat", Ditem.Bismonat, value);
      }
    }
    public Nullable<short> Objgebmonat
    {
      get
      {
        return Ditem.Objgebmonat;
      }
      set
      {
        Ditem.Objgebmonat = SetPropValue("Objgebmonat", Ditem.Objgebmonat, value);
      }
    }
    public Nullable<double> Bezahlt
    {
      get
      {
        return Ditem.Bezahlt;
      }
      set
      {
        Ditem.Bezahlt = SetPropValue("Bezahlt", Ditem.Bezahlt, value);
      }
    }
    public Nullable<int> Kassakonto
    {
      get
      {
        return Ditem.Kassakonto;
      }
      set
      {
        Ditem.Kassakonto = SetPropValue("Kassakonto", Ditem.Kassakonto, value);
      }
    }
    public Nullable<int> Lastchangeid
    {
      get
      {
        return Ditem.Lastchangeid;
      }
      set
      {
        Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value);
      }
    }
    /// <summary>
    /// Fills one field from column index of the current row. CheckPrefix(propName) is compared with
    /// upper-case names, and the value goes into Ditem directly, without SetPropValue. Returning
    /// true tells the caller the column was taken; any name without a case gets the base class's
    /// handling and return value.
    /// </summary>
    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      switch (CheckPrefix(propName))
      {
        case "OBJEKT":
          Ditem.Objekt = reader.ReadStringValue(index);
          return true;
        case "JAHR":
          Ditem.Jahr = reader.ReadShortValue(index);
          return true;
        case "PARTEIID":
          Ditem.Parteiid = reader.ReadIntValue(index);
          return true;
        case "FIRMA":
          Ditem.Firma = reader.ReadShortValue(index);
          return true;
        case "KUNDE":
          Ditem.Kunde = reader.ReadStringValue(index);
          return true;
        case "STATUS":
          Ditem.Status = reader.ReadShortValue(index);
          return true;
        case "TERMINID":
          Ditem.Terminid = reader.ReadIntValue(index);
          return true;
        case "ERLEDIGTID":
          Ditem.Erledigtid = reader.ReadIntValue(index);
          return true;
        case "RECHNUNGID":
          Ditem.Rechnungid = reader.ReadIntValue(index);
          return true;
        case "TEXT":
          Ditem.Text = reader.ReadStringValue(index);
          return true;
        case "FUSSTEXT":
          Ditem.Fusstext = reader.ReadStringValue(index);
          return true;
        case "BEITEXT":
          Ditem.Beitext = reader.ReadStringValue(index);
          return true;
        case "SKONTO":
          Ditem.Skonto = reader.ReadFloatValue(index);
          return true;
        case "ERTRAGSGRUPPE":
          Ditem.Ertragsgruppe = reader.ReadIntValue(index);
          return true;
        case "AUFTRAGSNR":
          Ditem.Auftragsnr = reader.ReadStringValue(index);
          return true;
        case "BELEGNR":
          Ditem.Belegnr = reader.ReadStringValue(index);
          return true;
        case "TERMINTYP":
          Ditem.Termintyp = reader.ReadShortValue(index);
          return true;
        case "ISBRUTTO":
          Ditem.Isbrutto = reader.ReadShortValue(index);
          return true;
        case "VONMONAT":
          Ditem.Vonmonat = reader.ReadShortValue(index);
          return true;
        case "BISMONAT":
          Ditem.Bismonat = reader.ReadShortValue(index);
          return true;
        case "OBJGEBMONAT":
          Ditem.Objgebmonat = reader.ReadShortValue(index);
          return true;
        case "BEZAHLT":
          Ditem.Bezahlt = reader.ReadDoubleValue(index);
          return true;
        case "KASSAKONTO":
          Ditem.Kassakonto = reader.ReadIntValue(index);
          return true;
        case "LASTCHANGEID":
          Ditem.Lastchangeid = reader.ReadIntValue(index);
          return true;
        default:
          return base.LoadProperty(reader, propName, index);
      }
    }

    /// <summary>
    /// Returns whether value is acceptable for the property called paramName. Any exception thrown
    /// inside, from ToUpper on a null name or from a failed conversion, turns into false.
    /// </summary>
    protected override bool InternalCheckValue(object value, string paramName)
    {
      try
      {
        // Checked before the name, so a null value passes even when paramName is null.
        if (value == null) //NULL ist erlaubt 
          return true;
        switch (paramName.ToUpper())
        {
          // Convert.ToInt16 accepts numbers and numeric strings. 1999 or "1999" pass, while 1799
          // and 2201 fail the range. 40000 overflows short and "abc" fails to parse, and both of
          // those exceptions end in the catch as false.
          case "JAHR":
            int val = Convert.ToInt16(value);
            if (val >= 1800 && val <= 2200)
              return true;
            else
              return false;
          default:
            // Every name other than JAHR gets the base class's check.
            return base.InternalCheckValue(value, paramName);
        }
      }
      catch (Exception)
      {
        return false;
      }
    }

  }

}//namespace
