/*
 * Wraps a DiBefund data item as a RecordId record in the same shape as EAuftrag. It has a lazily
 * created item that also carries the Id, properties that read the item and write through
 * SetPropValue, and a LoadProperty that copies row columns straight into the item.
 * InternalCheckValue rejects dates before 1940 for its three DateTime properties, and
 * GetChangeInfo reports the Name value through IRecChangeInfo. No constructor is declared, so
 * nothing here sets a starting value.
 */
namespace ValreVio
{
  using System;
  using System.Data;

  using MeldaVex.DBConnection;

  using LorleVel;

  public class EBefund : RecordId, IRecChangeInfo
  {
    /// <summary>
    /// Null until Ditem is first read.
    /// </summary>
    private DiBefund ditem = null;
    /// <summary>
    /// First access creates the item. If CreateDataItem returned a non-DiBefund, the as cast would
    /// leave null and the next access would try again.
    /// </summary>
    public DiBefund Ditem => ditem ?? (ditem = CreateDataItem() as DiBefund);

    protected override DiBase CreateDataItem()
    {
      return new DiBefund();
    }

    /// <summary>
    /// Id is stored in the item, so reading it creates the item when needed.
    /// </summary>
    protected override Nullable<int> IdGetter()
    {
      return Ditem.Id;
    }

    protected override void IdSetter(Nullable<int> value)
    {
      Ditem.Id = value;
    }

    public string Objekt
    {
      get
      {
        return Ditem.Objekt;
      }
      set
      {
        // Stores what SetPropValue returns for the name, old value and new value; every setter
        // below follows the same pattern.
        Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value);
      }
    }

    public string Name
    {
      get
      {
        return Ditem.Name;
      }
      set
      {
        Ditem.Name = SetPropValue("Name", Ditem.Name, value);
      }
    }

    public string Art
    {
      get
      {
        return Ditem.Art;
      }
      set
      {
        Ditem.Art = SetPropValue("Art", Ditem.Art, value);
      }
    }

    public DateTime? Datum
    {
      get
      {
        return Ditem.Datum;
      }
      set
      {
        Ditem.Datum = SetPropValue("Datum", Ditem.Datum, value);
      }
    }

    public byte[] Inhalt
    {
      get
      {
        return Ditem.Inhalt;
      }
      set
      {
        Ditem.Inhalt = SetPropValue("Inhalt", Ditem.Inhalt, value);
      }
    }

    public Nullable<short> Nr
    {
      get
      {
        return Ditem.Nr;
      }
      set
      {
        Ditem.Nr = SetPropValue("Nr", Ditem.Nr, value);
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

    public Nullable<int> Referenzid
    {
      get
      {
        return Ditem.Referenzid;
      }
      set
      {
        Ditem.Referenzid = SetPropValue("Referenzid", Ditem.Referenzid, value);
      }
    }

    public DateTime? Letzteaenderung
    {
      get
      {
        return Ditem.Letzteaenderung;
      }
      set
      {
        Ditem.Letzteaenderung = SetPropValue("Letzteaenderung", Ditem.Letzteaenderung, value);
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

    public string Stringfeld
    {
      get
      {
        return Ditem.Stringfeld;
      }
      set
      {
        Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value);
      }
    }

    public Nullable<short> Archivid
    {
      get
      {
        return Ditem.Archivid;
      }
      set
      {
        Ditem.Archivid = SetPropValue("Archivid", Ditem.Archivid, value);
      }
    }

    public Nullable<short> Formulartyp
    {
      get
      {
        return Ditem.Formulartyp;
      }
      set
      {
        Ditem.Formulartyp = SetPropValue("Formulartyp", Ditem.Formulartyp, value);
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

    public string Dateiname
    {
      get
      {
        return Ditem.Dateiname;
      }
      set
      {
        Ditem.Dateiname = SetPropValue("Dateiname", Ditem.Dateiname, value);
      }
    }

    public string Gruppe
    {
      get
      {
        return Ditem.Gruppe;
      }
      set
      {
        Ditem.Gruppe = SetPropValue("Gruppe", Ditem.Gruppe, value);
      }
    }

    public DateTime? Syncdatum
    {
      get
      {
        return Ditem.Syncdatum;
      }
      set
      {
        Ditem.Syncdatum = SetPropValue("Syncdatum", Ditem.Syncdatum, value);
      }
    }

    public Nullable<short> Syncstatus
    {
      get
      {
        return Ditem.Syncstatus;
      }
      set
      {
        Ditem.Syncstatus = SetPropValue("Syncstatus", Ditem.Syncstatus, value);
      }
    }

    public Nullable<short> Zuordnung
    {
      get
      {
        return Ditem.Zuordnung;
      }
      set
      {
        Ditem.Zuordnung = SetPropValue("Zuordnung", Ditem.Zuordnung, value);
      }
    }

    public string Notiz
    {
      get
      {
        return Ditem.Notiz;
      }
      set
      {
        Ditem.Notiz = SetPropValue("Notiz", Ditem.Notiz, value);
      }
    }

    public string Del
    {
      get
      {
        return Ditem.Del;
      }
      set
      {
        Ditem.Del = SetPropValue("Del", Ditem.Del, value);
      }
    }

    /// <summary>
    /// Maps one column at index to its field. CheckPrefix(propName) is compared with upper-case
    /// names, the value goes into Ditem directly without SetPropValue, and true marks the column as
    /// handled.
    /// </summary>
    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      switch (CheckPrefix(propName))
      {
        case "OBJEKT":
          Ditem.Objekt = reader.ReadStringValue(index);
          return true;

        case "NAME":
          Ditem.Name = reader.ReadStringValue(index);
          return true;

        case "ART":
          Ditem.Art = reader.ReadStringValue(index);
          return true;

        // Dates come through TryGetDateTime, as do LETZTEAENDERUNG and SYNCDATUM below; INHALT
        // uses ReadBlobValue for the byte array.
        case "DATUM":
          Ditem.Datum = reader.TryGetDateTime(index);
          return true;

        case "INHALT":
          Ditem.Inhalt = reader.ReadBlobValue(index);
          return true;

        case "NR":
          Ditem.Nr = reader.ReadShortValue(index);
          return true;

        case "JAHR":
          Ditem.Jahr = reader.ReadShortValue(index);
          return true;

        case "REFERENZID":
          Ditem.Referenzid = reader.ReadIntValue(index);
          return true;

        case "LETZTEAENDERUNG":
          Ditem.Letzteaenderung = reader.TryGetDateTime(index);
          return true;

        case "LASTCHANGEID":
          Ditem.Lastchangeid = reader.ReadIntValue(index);
          return true;

        case "STRINGFELD":
          Ditem.Stringfeld = reader.ReadStringValue(index);
          return true;

        case "ARCHIVID":
          Ditem.Archivid = reader.ReadShortValue(index);
          return true;

        case "FORMULARTYP":
          Ditem.Formulartyp = reader.ReadShortValue(index);
          return true;

        case "PARTEIID":
          Ditem.Parteiid = reader.ReadIntValue(index);
          return true;

        case "DATEINAME":
          Ditem.Dateiname = reader.ReadStringValue(index);
          return true;

        case "GRUPPE":
          Ditem.Gruppe = reader.ReadStringValue(index);
          return true;

        case "SYNCDATUM":
          Ditem.Syncdatum = reader.TryGetDateTime(index);
          return true;

        case "SYNCSTATUS":
          Ditem.Syncstatus = reader.ReadShortValue(index);
          return true;

        case "ZUORDNUNG":
          Ditem.Zuordnung = reader.ReadShortValue(index);
          return true;

        case "NOTIZ":
          Ditem.Notiz = reader.ReadStringValue(index);
          return true;

        case "DEL":
          Ditem.Del = reader.ReadStringValue(index);
          return true;

        // Columns without a case are left to the base class, whose result is returned unchanged.
        default:
          return base.LoadProperty(reader, propName, index);
      }
    }

    /// <summary>
    /// Any exception inside yields false, for example a value that Convert.ToDateTime cannot turn
    /// into a date.
    /// </summary>
    protected override bool InternalCheckValue(object value, string paramName)
    {
      try
      {
        // Tested before the name is read, so a null value passes for every property, even with a
        // null paramName.
        if (value == null) //NULL ist erlaubt 
          return true;
        switch (paramName.ToUpper())
        {
          case "DATUM":
            // val is declared in this section, but its scope is the whole switch block, so the
            // next two sections reuse it without a new declaration. A DateTime in 1939 fails and
            // any in 1940 or later passes. A string is parsed first, and an unparsable one returns
            // false through the catch.
            DateTime val = Convert.ToDateTime(value);
            if (val.Year >= 1940)
              return true;
            else
              return false;

          case "LETZTEAENDERUNG":
            val = Convert.ToDateTime(value);
            if (val.Year >= 1940)
              return true;
            else
              return false;

          case "SYNCDATUM":
            // Syncdatum has the same floor, so a date before 1940 is refused here like the other
            // two.
            val = Convert.ToDateTime(value);
            if (val.Year >= 1940)
              return true;
            else
              return false;
          // Other names, and so every non-date property, get only the base class's check.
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
    /// Returns Name as the change text; a null Name is passed through as is.
    /// </summary>
    public string GetChangeInfo()
    {
      return Name;
    }
  }

} //namespace
