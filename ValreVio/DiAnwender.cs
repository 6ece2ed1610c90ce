/*
 * Holds one record's values as plain auto-properties, each tagged with DbProperty, with no logic
 * of its own. EAnwender keeps an instance as its Ditem, fills it in LoadProperty and exposes every
 * field through wrappers that write via SetPropValue. Id is not declared here, so it comes from
 * DiId.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
  public class DiAnwender : DiId
  {
    [DbProperty]
    public string Name { get; set; }

    /// <summary>
    /// Aktiv is the one property whose attribute names a column type, DataBaseTypes.Boolean, and
    /// the one value type that is not nullable, so it reads false until set.
    /// </summary>
    [DbProperty(DataBaseTypes.Boolean)]
    public bool Aktiv { get; set; }

    [DbProperty]
    public DateTime? Lastsync { get; set; }

    [DbProperty]
    public short? Idrange { get; set; }

    [DbProperty]
    public int? Akt_b { get; set; }

    [DbProperty]
    public int? Akt_change { get; set; }

    [DbProperty]
    public int? Akt_e { get; set; }

    [DbProperty]
    public int? Akt_g { get; set; }

    [DbProperty]
    public int? Akt_k { get; set; }

    [DbProperty]
    public int? Akt_log { get; set; }

    [DbProperty]
    public int? Akt_rep { get; set; }

    [DbProperty]
    public int? Akt_sys { get; set; }

    [DbProperty]
    public int? Akt_u { get; set; }

    [DbProperty]
    public int? Akt_upd { get; set; }

    [DbProperty]
    public string Typ { get; set; }

    [DbProperty]
    public string Exchangepath { get; set; }

    /// <summary>
    /// Jahr, Lastsync and Changed are the fields that EAnwender.InternalCheckValue gives rules of
    /// their own.
    /// </summary>
    [DbProperty]
    public short? Jahr { get; set; }

    [DbProperty]
    public string Dbversion { get; set; }

    [DbProperty]
    public string Deviceid { get; set; }

    [DbProperty]
    public int? Kassakonto { get; set; }

    [DbProperty]
    public int? Auftraglfdnr { get; set; }

    [DbProperty]
    public short? Nr { get; set; }

    [DbProperty]
    public string Changed { get; set; }

    [DbProperty]
    public string Mitarbeiter { get; set; }

    [DbProperty]
    public int? Farbe { get; set; }

    [DbProperty]
    public string Options { get; set; }

    [DbProperty]
    public string Archivpfad { get; set; }

    [DbProperty]
    public string Info { get; set; }
  }
}
