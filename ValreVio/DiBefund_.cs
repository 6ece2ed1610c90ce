/*
 * Holds the column values that EBefund wraps. EBefund's LoadProperty fills them straight from a
 * data reader, and its setters pass each new value through SetPropValue and store the result here.
 * Every property is marked DbProperty and is either a reference type or a Nullable, so any of them
 * can hold null. The Id that EBefund reads and writes is the one inherited from DiId.
 */
namespace ValreVio
{
  using System;


  using MeldaVex.DBConnection;
  using LorleVel;

  public class DiBefund : DiId
  {
    [DbProperty]
    public string Objekt
    {
      get;
      set;
    }

    [DbProperty]
    public string Name
    {
      get;
      set;
    }

    [DbProperty]
    public string Art
    {
      get;
      set;
    }

    [DbProperty]
    public DateTime? Datum
    {
      get;
      set;
    }

    /// <summary>
    /// EBefund loads this with ReadBlobValue. The auto-property stores and returns the array
    /// reference exactly as given.
    /// </summary>
    [DbProperty]
    public byte[] Inhalt
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Nr
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Jahr
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<int> Referenzid
    {
      get;
      set;
    }

    [DbProperty]
    public DateTime? Letzteaenderung
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<int> Lastchangeid
    {
      get;
      set;
    }

    [DbProperty]
    public string Stringfeld
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Archivid
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Formulartyp
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<int> Parteiid
    {
      get;
      set;
    }

    [DbProperty]
    public string Dateiname
    {
      get;
      set;
    }

    [DbProperty]
    public string Gruppe
    {
      get;
      set;
    }

    [DbProperty]
    public DateTime? Syncdatum
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Syncstatus
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Zuordnung
    {
      get;
      set;
    }

    [DbProperty]
    public string Notiz
    {
      get;
      set;
    }

    [DbProperty]
    public string Del
    {
      get;
      set;
    }
  }
} //namespace
