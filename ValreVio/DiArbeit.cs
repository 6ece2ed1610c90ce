/*
 * Carries one record's fields as auto-properties tagged with DbProperty, with no logic of its own;
 * Id comes from DiId. Apart from Extra, every value type is nullable, so an unset column can stay
 * null instead of taking a default.
 */
using System;
using MeldaVex.DBConnection;

namespace ValreVio
{
  public class DiArbeit : DiId
  {
    [DbProperty]
    public int? Auftragid { get; set; }

    [DbProperty]
    public short? Lfdnr { get; set; }

    [DbProperty]
    public short? Tariftyp { get; set; }

    [DbProperty]
    public string Tarif { get; set; }

    [DbProperty]
    public int? Kbid { get; set; }

    [DbProperty]
    public short? Kehrmonat { get; set; }

    /// <summary>
    /// Extra is non-nullable and marked DataBaseTypes.Boolean, so it reads false until set.
    /// </summary>
    [DbProperty(DataBaseTypes.Boolean)]
    public bool Extra { get; set; }

    [DbProperty]
    public string Einheithl { get; set; }

    [DbProperty]
    public string Bezeichnung { get; set; }

    [DbProperty]
    public string Detailtext { get; set; }

    [DbProperty]
    public string Rechnungstext { get; set; }

    /// <summary>
    /// Stk, Gm, Anzahl and Zuschlag are float while the four price fields are double, so copying a
    /// price into one of them can lose precision.
    /// </summary>
    [DbProperty]
    public float? Stk { get; set; }

    [DbProperty]
    public float? Gm { get; set; }

    [DbProperty]
    public float? Anzahl { get; set; }

    [DbProperty]
    public double? Hlpreis { get; set; }

    [DbProperty]
    public double? Nlpreis { get; set; }

    [DbProperty]
    public double? Ekpreis { get; set; }

    [DbProperty]
    public double? Eknebenpreis { get; set; }

    [DbProperty]
    public float? Zuschlag { get; set; }

    [DbProperty]
    public string Kehrtag { get; set; }

    [DbProperty]
    public string Mitarbeiter { get; set; }

    [DbProperty]
    public int? Kontoname { get; set; }

    [DbProperty]
    public int? Lastchangeid { get; set; }

    [DbProperty]
    public short? Zeit { get; set; }
  }
}
