/*
 * Wraps a DiAdresse so that reads go straight to it, while writes go through SetPropValue, which
 * receives the property name, the old value and the new value and returns the value that gets
 * stored. Values from a data reader skip that path: LoadProperty maps upper-case column names to
 * reader calls and writes into Ditem directly. HandleEntityError turns two constraint codes into
 * messages that name the current Strasse value.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
  public class EAdresse : RecordId
  {
    /// <summary>
    /// Created lazily on first access to Ditem, so the constructor and every accessor share one
    /// instance; the as cast would yield null if a subclass's CreateDataItem returned another type.
    /// </summary>
    private DiAdresse ditem;
    public DiAdresse Ditem
    {
      get
      {
        return ditem ?? (ditem = this.CreateDataItem() as DiAdresse);
      }
    }
    protected override DiBase CreateDataItem()
    {
      return new DiAdresse();
    }

    /// <summary>
    /// The identifier lives only on Ditem; IdGetter and IdSetter are the sole link between it and
    /// the base class.
    /// </summary>
    protected override int? IdGetter()
    {
      return this.Ditem.Id;
    }

    protected override void IdSetter(int? value)
    {
      this.Ditem.Id = value;
    }

    public EAdresse()
    {
      // Defaults are written to Ditem directly, so SetPropValue is not called for them.
      this.Ditem.Strasse = null;
      this.Ditem.Ort = new int?(0);
    }
    public string Strasse
    {
      get
      {
        return this.Ditem.Strasse;
      }
      set
      {
        this.Ditem.Strasse = this.SetPropValue<string>(nameof (Strasse), this.Ditem.Strasse, value, true);
      }
    }

    public int? Ort
    {
      get
      {
        return this.Ditem.Ort;
      }
      set
      {
        this.Ditem.Ort = this.SetPropValue<int?>(nameof (Ort), this.Ditem.Ort, value, true);
      }
    }

    public string Gebiet
    {
      get
      {
        return this.Ditem.Gebiet;
      }
      set
      {
        this.Ditem.Gebiet = this.SetPropValue<string>(nameof (Gebiet), this.Ditem.Gebiet, value, true);
      }
    }

    public int? Lastchangeid
    {
      get
      {
        return this.Ditem.Lastchangeid;
      }
      set
      {
        this.Ditem.Lastchangeid = this.SetPropValue<int?>(nameof (Lastchangeid), this.Ditem.Lastchangeid, value, true);
      }
    }

    public int? Gemeindenr
    {
      get
      {
        return this.Ditem.Gemeindenr;
      }
      set
      {
        this.Ditem.Gemeindenr = this.SetPropValue<int?>(nameof (Gemeindenr), this.Ditem.Gemeindenr, value, true);
      }
    }

    public int? Strassenkennziffer
    {
      get
      {
        return this.Ditem.Strassenkennziffer;
      }
      set
      {
        this.Ditem.Strassenkennziffer = this.SetPropValue<int?>(nameof (Strassenkennziffer), this.Ditem.Strassenkennziffer, value, true);
      }
    }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      // The result of CheckPrefix is compared against upper-case names; a match stores the value
      // and returns true, and any other name is handed to base.LoadProperty.
      switch (this.CheckPrefix(propName))
      {
        case "STRASSE":
          this.Ditem.Strasse = reader.ReadStringValue(index);
          return true;
        case "ORT":
          this.Ditem.Ort = reader.ReadIntValue(index);
          return true;
        case "GEBIET":
          this.Ditem.Gebiet = reader.ReadStringValue(index);
          return true;
        case "LASTCHANGEID":
          this.Ditem.Lastchangeid = reader.ReadIntValue(index);
          return true;
        case "GEMEINDENR":
          this.Ditem.Gemeindenr = reader.ReadIntValue(index);
          return true;
        case "STRASSENKENNZIFFER":
          this.Ditem.Strassenkennziffer = reader.ReadIntValue(index);
          return true;
        default:
          return base.LoadProperty(reader, propName, index);
      }
    }


    public override string HandleEntityError(string constraint, Exception exception)
    {
      // Codes 103 and 441 get a message ending with the current Strasse, which adds nothing when
      // Strasse is null; every other code falls back to the base handler.
      switch (constraint)
      {
        case "103":
          return "Ort nicht vorhanden bei " + this.Strasse;
        case "441":
          return "Gemeindenr nicht vorhanden bei " + this.Strasse;
        default:
          return base.HandleEntityError(constraint, exception);
      }
    }
  }
}
