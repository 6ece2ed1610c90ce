/*
 * Wraps a DiBrennstoff data item as a RecordId record. It uses the same lazy item, Id forwarding,
 * SetPropValue setters and LoadProperty mapping as the other records here. Its own rules are the
 * fixed set of Brennstoffart values in InternalCheckValue and a constructor that clears Kennung.
 * RecId, GetName, Kurz and Lang expose the id and the Kennung and Text values to callers using the
 * declared interfaces or the base class.
 */
namespace ValreVio
{
  using System;

  using System.Data;

  using MeldaVex.DBConnection;
  using LorleVel;

  public class EBrennstoff : RecordId, IRecKennung, ISelectable
  {
    private DiBrennstoff ditem = null;
    /// <summary>
    /// Created on first access; a non-DiBrennstoff from CreateDataItem would leave it null.
    /// </summary>
    public DiBrennstoff Ditem => ditem ?? (ditem = CreateDataItem() as DiBrennstoff);

    protected override DiBase CreateDataItem()
    {
      return new DiBrennstoff();
    }

    protected override Nullable<int> IdGetter()
    {
      return Ditem.Id;
    }

    protected override void IdSetter(Nullable<int> value)
    {
      Ditem.Id = value;
    }

    public EBrennstoff() : base()
    {
      // Set directly on the item, not through the Kennung setter.
      Ditem.Kennung = null;
    }

    public string Kennung
    {
      get
      {
        return Ditem.Kennung;
      }
      set
      {
        Ditem.Kennung = SetPropValue("Kennung", Ditem.Kennung, value);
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

    public Nullable<short> Anzahlkehrungen
    {
      get
      {
        return Ditem.Anzahlkehrungen;
      }
      set
      {
        Ditem.Anzahlkehrungen = SetPropValue("Anzahlkehrungen", Ditem.Anzahlkehrungen, value);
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

    public string Brennstoffart
    {
      get
      {
        return Ditem.Brennstoffart;
      }
      set
      {
        Ditem.Brennstoffart = SetPropValue("Brennstoffart", Ditem.Brennstoffart, value);
      }
    }

    public string Koeffizienten
    {
      get
      {
        return Ditem.Koeffizienten;
      }
      set
      {
        Ditem.Koeffizienten = SetPropValue("Koeffizienten", Ditem.Koeffizienten, value);
      }
    }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      switch (CheckPrefix(propName))
      {
        case "KENNUNG":
          Ditem.Kennung = reader.ReadStringValue(index);
          return true;

        case "TEXT":
          Ditem.Text = reader.ReadStringValue(index);
          return true;

        case "ANZAHLKEHRUNGEN":
          Ditem.Anzahlkehrungen = reader.ReadShortValue(index);
          return true;

        case "LASTCHANGEID":
          Ditem.Lastchangeid = reader.ReadIntValue(index);
          return true;

        case "BRENNSTOFFART":
          Ditem.Brennstoffart = reader.ReadStringValue(index);
          return true;

        case "KOEFFIZIENTEN":
          Ditem.Koeffizienten = reader.ReadStringValue(index);
          return true;

        default:
          return base.LoadProperty(reader, propName, index);
      }
    }

    /// <summary>
    /// Any exception inside returns false rather than reaching the caller.
    /// </summary>
    protected override bool InternalCheckValue(object value, string paramName)
    {
      try
      {
        if (value == null) //NULL ist erlaubt 
          return true;
        // paramName is upper-cased, so "Brennstoffart" and "BRENNSTOFFART" select the same case.
        switch (paramName.ToUpper())
        {
          case "BRENNSTOFFART":
            // object.Equals matches only a string with the same characters. "F", "Ö", "G", "?" and
            // "-" pass, while "f", "F " or the char 'F' match none and return false.
            if (object.Equals(value, "F"))
            {
              return true;
            }
            if (object.Equals(value, "Ö"))
            {
              return true;
            }
            if (object.Equals(value, "G"))
            {
              return true;
            }
            if (object.Equals(value, "?"))
            {
              return true;
            }
            if (object.Equals(value, "-"))
            {
              return true;
            }
            // Reached by any non-null value outside the five accepted strings.
            return false;
          default:
            return base.InternalCheckValue(value, paramName);
        }
      }
      catch (Exception)
      {
        return false;
      }
    }

    public int RecId()
    {
      // A null Id gives 0.
      return Id.GetValueOrDefault();
    }

    /// <summary>
    /// Kennung, not Text, serves as the name; it is null after construction until set or loaded.
    /// </summary>
    public override object GetName()
    {
      return Kennung;
    }

    public string Kurz()
    {
      return Kennung;
    }

    public string Lang()
    {
      return Text;
    }
  }

} //namespace
