/*
 * Wraps a DiAnwender so that every field is read from it directly and written through
 * SetPropValue, while LoadProperty fills it straight from an IDataReader by upper-case column
 * name. InternalCheckValue adds value rules for three fields on top of the base checks. Static
 * helpers turn an Idrange number into a block of integer ids and an id back into its Idrange,
 * using blocks of 100,000,000 in which numbers above 20 take the upper half of a block.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
  public class EAnwender : RecordId
  {
    /// <summary>
    /// Created lazily on first access to Ditem, so the constructor, the accessors and LoadProperty
    /// all share one instance; the as cast would yield null if a subclass's CreateDataItem returned
    /// another type.
    /// </summary>
    private DiAnwender ditem;
    public DiAnwender Ditem
    {
      get
      {
        return ditem ?? (ditem = this.CreateDataItem() as DiAnwender);
      }
    }
    protected override DiBase CreateDataItem()
    {
      return new DiAnwender();
    }

    /// <summary>
    /// The identifier is kept on Ditem rather than in a field of this class.
    /// </summary>
    protected override int? IdGetter()
    {
      return this.Ditem.Id;
    }

    protected override void IdSetter(int? value)
    {
      this.Ditem.Id = value;
    }

    /// <summary>
    /// Starts the Akt_ counters, Idrange, Jahr, Auftraglfdnr and Nr at zero and Aktiv at false,
    /// writing Ditem directly so SetPropValue is not involved; Name and Typ are set to null, which
    /// they already were, and the remaining string, DateTime and other int fields stay null.
    /// </summary>
    public EAnwender()
    {
      this.Ditem.Name = null;
      this.Ditem.Aktiv = false;
      this.Ditem.Idrange = new short?(0);
      this.Ditem.Akt_b = new int?(0);
      this.Ditem.Akt_change = new int?(0);
      this.Ditem.Akt_e = new int?(0);
      this.Ditem.Akt_g = new int?(0);
      this.Ditem.Akt_k = new int?(0);
      this.Ditem.Akt_log = new int?(0);
      this.Ditem.Akt_rep = new int?(0);
      this.Ditem.Akt_sys = new int?(0);
      this.Ditem.Akt_u = new int?(0);
      this.Ditem.Akt_upd = new int?(0);
      this.Ditem.Typ = null;
      this.Ditem.Jahr = new short?(0);
      this.Ditem.Auftraglfdnr = new int?(0);
      this.Ditem.Nr = new short?(0);
    }
    public string Name
    {
      get
      {
        return this.Ditem.Name;
      }
      set
      {
        // Every setter follows this pattern: SetPropValue gets the name via nameof, the current
        // Ditem value, the new value and true, and Ditem then holds whatever SetPropValue returns
        // rather than the assigned value itself.
        this.Ditem.Name = this.SetPropValue<string>(nameof (Name), this.Ditem.Name, value, true);
      }
    }

    public bool Aktiv
    {
      get
      {
        return this.Ditem.Aktiv;
      }
      set
      {
        this.Ditem.Aktiv = this.SetPropValue<bool>(nameof (Aktiv), this.Ditem.Aktiv, value, true);
      }
    }

    /// <summary>
    /// InternalCheckValue accepts a Lastsync only from the year 1940 on, or null.
    /// </summary>
    public DateTime? Lastsync
    {
      get
      {
        return this.Ditem.Lastsync;
      }
      set
      {
        this.Ditem.Lastsync = this.SetPropValue<DateTime?>(nameof (Lastsync), this.Ditem.Lastsync, value, true);
      }
    }

    public short? Idrange
    {
      get
      {
        return this.Ditem.Idrange;
      }
      set
      {
        this.Ditem.Idrange = this.SetPropValue<short?>(nameof (Idrange), this.Ditem.Idrange, value, true);
      }
    }

    public int? Akt_b
    {
      get
      {
        return this.Ditem.Akt_b;
      }
      set
      {
        this.Ditem.Akt_b = this.SetPropValue<int?>(nameof (Akt_b), this.Ditem.Akt_b, value, true);
      }
    }

    public int? Akt_change
    {
      get
      {
        return this.Ditem.Akt_change;
      }
      set
      {
        this.Ditem.Akt_change = this.SetPropValue<int?>(nameof (Akt_change), this.Ditem.Akt_change, value, true);
      }
    }

    public int? Akt_e
    {
      get
      {
        return this.Ditem.Akt_e;
      }
      set
      {
        this.Ditem.Akt_e = this.SetPropValue<int?>(nameof (Akt_e), this.Ditem.Akt_e, value, true);
      }
    }

    public int? Akt_g
    {
      get
      {
        return this.Ditem.Akt_g;
      }
      set
      {
        this.Ditem.Akt_g = this.SetPropValue<int?>(nameof (Akt_g), this.Ditem.Akt_g, value, true);
      }
    }

    public int? Akt_k
    {
      get
      {
        return this.Ditem.Akt_k;
      }
      set
      {
        this.Ditem.Akt_k = this.SetPropValue<int?>(nameof (Akt_k), this.Ditem.Akt_k, value, true);
      }
    }

    public int? Akt_log
    {
      get
      {
        return this.Ditem.Akt_log;
      }
      set
      {
        this.Ditem.Akt_log = this.SetPropValue<int?>(nameof (Akt_log), this.Ditem.Akt_log, value, true);
      }
    }

    public int? Akt_rep
    {
      get
      {
        return this.Ditem.Akt_rep;
      }
      set
      {
        this.Ditem.Akt_rep = this.SetPropValue<int?>(nameof (Akt_rep), this.Ditem.Akt_rep, value, true);
      }
    }

    public int? Akt_sys
    {
      get
      {
        return this.Ditem.Akt_sys;
      }
      set
      {
        this.Ditem.Akt_sys = this.SetPropValue<int?>(nameof (Akt_sys), this.Ditem.Akt_sys, value, true);
      }
    }

    public int? Akt_u
    {
      get
      {
        return this.Ditem.Akt_u;
      }
      set
      {
        this.Ditem.Akt_u = this.SetPropValue<int?>(nameof (Akt_u), this.Ditem.Akt_u, value, true);
      }
    }

    public int? Akt_upd
    {
      get
      {
        return this.Ditem.Akt_upd;
      }
      set
      {
        this.Ditem.Akt_upd = this.SetPropValue<int?>(nameof (Akt_upd), this.Ditem.Akt_upd, value, true);
      }
    }

    public string Typ
    {
      get
      {
        return this.Ditem.Typ;
      }
      set
      {
        this.Ditem.Typ = this.SetPropValue<string>(nameof (Typ), this.Ditem.Typ, value, true);
      }
    }

    public string Exchangepath
    {
      get
      {
        return this.Ditem.Exchangepath;
      }
      set
      {
        this.Ditem.Exchangepath = this.SetPropValue<string>(nameof (Exchangepath), this.Ditem.Exchangepath, value, true);
      }
    }

    public short? Jahr
    {
      get
      {
        return this.Ditem.Jahr;
      }
      set
      {
        this.Ditem.Jahr = this.SetPropValue<short?>(nameof (Jahr), this.Ditem.Jahr, value, true);
      }
    }

    public string Dbversion
    {
      get
      {
        return this.Ditem.Dbversion;
      }
      set
      {
        this.Ditem.Dbversion = this.SetPropValue<string>(nameof (Dbversion), this.Ditem.Dbversion, value, true);
      }
    }

    public string Deviceid
    {
      get
      {
        return this.Ditem.Deviceid;
      }
      set
      {
        this.Ditem.Deviceid = this.SetPropValue<string>(nameof (Deviceid), this.Ditem.Deviceid, value, true);
      }
    }

    public int? Kassakonto
    {
      get
      {
        return this.Ditem.Kassakonto;
      }
      set
      {
        this.Ditem.Kassakonto = this.SetPropValue<int?>(nameof (Kassakonto), this.Ditem.Kassakonto, value, true);
      }
    }

    public int? Auftraglfdnr
    {
      get
      {
        return this.Ditem.Auftraglfdnr;
      }
      set
      {
        this.Ditem.Auftraglfdnr = this.SetPropValue<int?>(nameof (Auftraglfdnr), this.Ditem.Auftraglfdnr, value, true);
      }
    }

    public short? Nr
    {
      get
      {
        return this.Ditem.Nr;
      }
      set
      {
        this.Ditem.Nr = this.SetPropValue<short?>(nameof (Nr), this.Ditem.Nr, value, true);
      }
    }

    /// <summary>
    /// InternalCheckValue accepts only the strings J, N or X for Changed, or null.
    /// </summary>
    public string Changed
    {
      get
      {
        return this.Ditem.Changed;
      }
      set
      {
        this.Ditem.Changed = this.SetPropValue<string>(nameof (Changed), this.Ditem.Changed, value, true);
      }
    }

    public string Mitarbeiter
    {
      get
      {
        return this.Ditem.Mitarbeiter;
      }
      set
      {
        this.Ditem.Mitarbeiter = this.SetPropValue<string>(nameof (Mitarbeiter), this.Ditem.Mitarbeiter, value, true);
      }
    }

    public int? Farbe
    {
      get
      {
        return this.Ditem.Farbe;
      }
      set
      {
        this.Ditem.Farbe = this.SetPropValue<int?>(nameof (Farbe), this.Ditem.Farbe, value, true);
      }
    }

    public string Options
    {
      get
      {
        return this.Ditem.Options;
      }
      set
      {
        this.Ditem.Options = this.SetPropValue<string>(nameof (Options), this.Ditem.Options, value, true);
      }
    }

    public string Archivpfad
    {
      get
      {
        return this.Ditem.Archivpfad;
      }
      set
      {
        this.Ditem.Archivpfad = this.SetPropValue<string>(nameof (Archivpfad), this.Ditem.Archivpfad, value, true);
      }
    }

    public string Info
    {
      get
      {
        return this.Ditem.Info;
      }
      set
      {
        this.Ditem.Info = this.SetPropValue<string>(nameof (Info), this.Ditem.Info, value, true);
      }
    }


    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      // Each case reads with the reader helper that fits the property's type (ReadBoolValue for
      // Aktiv, TryGetDateTime for Lastsync, ReadShortValue for the short fields, ReadIntValue or
      // ReadStringValue otherwise) and returns true. Values go straight into Ditem, bypassing
      // SetPropValue; unknown names go to base.LoadProperty.
      switch (this.CheckPrefix(propName))
      {
        case "NAME":
          this.Ditem.Name = reader.ReadStringValue(index);
          return true;
        case "AKTIV":
          this.Ditem.Aktiv = reader.ReadBoolValue(index);
          return true;
        case "LASTSYNC":
          this.Ditem.Lastsync = reader.TryGetDateTime(index);
          return true;
        case "IDRANGE":
          this.Ditem.Idrange = reader.ReadShortValue(index);
          return true;
        case "AKT_B":
          this.Ditem.Akt_b = reader.ReadIntValue(index);
          return true;
        case "AKT_CHANGE":
          this.Ditem.Akt_change = reader.ReadIntValue(index);
          return true;
        case "AKT_E":
          this.Ditem.Akt_e = reader.ReadIntValue(index);
          return true;
        case "AKT_G":
          this.Ditem.Akt_g = reader.ReadIntValue(index);
          return true;
        case "AKT_K":
          this.Ditem.Akt_k = reader.ReadIntValue(index);
          return true;
        case "AKT_LOG":
          this.Ditem.Akt_log = reader.ReadIntValue(index);
          return true;
        case "AKT_REP":
          this.Ditem.Akt_rep = reader.ReadIntValue(index);
          return true;
        case "AKT_SYS":
          this.Ditem.Akt_sys = reader.ReadIntValue(index);
          return true;
        case "AKT_U":
          this.Ditem.Akt_u = reader.ReadIntValue(index);
          return true;
        case "AKT_UPD":
          this.Ditem.Akt_upd = reader.ReadIntValue(index);
          return true;
        case "TYP":
          this.Ditem.Typ = reader.ReadStringValue(index);
          return true;
        case "EXCHANGEPATH":
          this.Ditem.Exchangepath = reader.ReadStringValue(index);
          return true;
        case "JAHR":
          this.Ditem.Jahr = reader.ReadShortValue(index);
          return true;
        case "DBVERSION":
          this.Ditem.Dbversion = reader.ReadStringValue(index);
          return true;
        case "DEVICEID":
          this.Ditem.Deviceid = reader.ReadStringValue(index);
          return true;
        case "KASSAKONTO":
          this.Ditem.Kassakonto = reader.ReadIntValue(index);
          return true;
        case "AUFTRAGLFDNR":
          this.Ditem.Auftraglfdnr = reader.ReadIntValue(index);
          return true;
        case "NR":
          this.Ditem.Nr = reader.ReadShortValue(index);
          return true;
        case "CHANGED":
          this.Ditem.Changed = reader.ReadStringValue(index);
          return true;
        case "MITARBEITER":
          this.Ditem.Mitarbeiter = reader.ReadStringValue(index);
          return true;
        case "FARBE":
          this.Ditem.Farbe = reader.ReadIntValue(index);
          return true;
        case "OPTIONS":
          this.Ditem.Options = reader.ReadStringValue(index);
          return true;
        case "ARCHIVPFAD":
          this.Ditem.Archivpfad = reader.ReadStringValue(index);
          return true;
        case "INFO":
          this.Ditem.Info = reader.ReadStringValue(index);
          return true;
        default:
          return base.LoadProperty(reader, propName, index);
      }
    }


    /// <summary>
    /// Returns true when value is acceptable for paramName: null passes for every field, three
    /// names get their own rules and the rest are left to the base check. Every exception inside,
    /// such as a failed conversion, a null paramName with a non-null value, or one thrown by the
    /// base check, turns into false.
    /// </summary>
    protected override bool InternalCheckValue(object value, string paramName)
    {
      try
      {
        if (value == null)
          return true;
        switch (paramName.ToUpper())
        {
          case "LASTSYNC":
            // Convert.ToDateTime takes a DateTime or a parseable string; 1940-01-01 passes and
            // 1939-12-31 fails.
            if (Convert.ToDateTime(value).Year >= 1940)
              return true;
            return false;
          case "JAHR":
            // Convert.ToInt16 throws on non-numeric input or on numbers outside -32768 to 32767,
            // and the catch turns that into false; within range, 1800 and 2200 both pass, while
            // 1799 and 2201 fail.
            int num = Convert.ToInt16(value);
            if (num >= 1800 && num <= 2200)
              return true;
            return false;
          case "CHANGED":
            // object.Equals needs a string of the same case, so a char 'J' or a lower-case j
            // returns false.
            if (object.Equals(value, "J") || object.Equals(value, "N") || object.Equals(value, "X"))
              return true;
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


    /// <summary>
    /// Start of the id block for an Idrange number. Up to 20 it is idr * 100,000,000, so 3 gives
    /// 300,000,000; above 20 it is the upper half of block idr - 20, so 21 gives 150,000,000. From
    /// idr 41 on the result passes int.MaxValue.
    /// </summary>
    public static int RangeFrom(int idr)
    {
      if (idr > 20)
        return (idr - 20) * 100000000 + 50000000;
      return idr * 100000000;
    }


    /// <summary>
    /// End paired with RangeFrom: 3 gives 400,000,000, one block past its start, and 21 gives
    /// 200,000,000, the end of block 1. From idr 41 on the product passes int.MaxValue.
    /// </summary>
    public static int RangeTo(int idr)
    {
      if (idr > 20)
        return (idr - 19) * 100000000;
      return (idr + 1) * 100000000;
    }


    /// <summary>
    /// Reverses the mapping. Null stays null; otherwise the remainder below 100,000,000 picks the
    /// half, so 150,000,123 has remainder 50,000,123 and gives 1 + 20 = 21, while 312,000,000 has
    /// remainder 12,000,000 and gives 3.
    /// </summary>
    public static int? IdRangeFromId(int? id)
    {
      if (!id.HasValue)
        return new int?();
      if (id.Value % 100000000 > 50000000)
        return new int?(id.Value / 100000000 + 20);
      return new int?(id.Value / 100000000);
    }


    /// <summary>
    /// Returns Name, which stays null until one is set or loaded, so the result can be null.
    /// </summary>
    public override string ToString()
    {
      return this.Name;
    }
  }
}
