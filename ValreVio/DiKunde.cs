/*
 * Declares the stored fields of the record that EKunde wraps, as plain auto-properties that are
 * each tagged with DbProperty and hold no logic. EKunde owns one instance, fills it column by
 * column from a data reader and changes it through its own property setters. The identifier is not
 * declared here; EKunde reads and writes it as Id on this object, so it comes from the DiId base.
 */
using System;
using MeldaVex;
using MeldaVex.DBConnection;
namespace ValreVio
{
public class DiKunde : DiId
{
   [DbProperty]
   public string Nummer { get; set; }
   [DbProperty]
   public int? Person { get; set; }
   [DbProperty]
   public byte Zahlungsart { get; set; }
   [DbProperty]
   public double? Akonto { get; set; }
   [DbProperty]
   public string Rechtext { get; set; }
   [DbProperty]
   public short? Formularart { get; set; }
   /// <summary>
   /// Every bool property in this class, and only those, passes DataBaseTypes.SQLite to DbProperty;
   /// the byte, nullable and string fields use the attribute without an argument.
   /// </summary>
   [DbProperty(DataBaseTypes.SQLite)]
   public bool Detailliert { get; set; }
   [DbProperty]
   public int? Bank { get; set; }
   [DbProperty]
   public string Mahntyp { get; set; }
   [DbProperty]
   public float? Rabatt { get; set; }
   [DbProperty]
   public float? Verzugszinsen { get; set; }
   [DbProperty]
   public double? Mahnspesen { get; set; }
   [DbProperty(DataBaseTypes.SQLite)]
   public bool Druckrechnung { get; set; }
   [DbProperty]
   public string Uidnr { get; set; }
   [DbProperty]
   public DateTime? Mahnung { get; set; }
   [DbProperty]
   public float? Skonto { get; set; }
   [DbProperty(DataBaseTypes.SQLite)]
   public bool Ktmail { get; set; }
   [DbProperty(DataBaseTypes.SQLite)]
   public bool Remail { get; set; }
   [DbProperty]
   public int? Lastchangeid { get; set; }
   [DbProperty]
   public string Suchcode { get; set; }
   [DbProperty]
   public short? Verrechnungsart { get; set; }
   [DbProperty]
   public int? Mandatid { get; set; }
   [DbProperty]
   public double? Saldo { get; set; }
   [DbProperty]
   public string Auftragsreferenz { get; set; }
   [DbProperty]
   public string Emailsyntax { get; set; }
   [DbProperty]
   public string Steuernr { get; set; }
   [DbProperty(DataBaseTypes.SQLite)]
   public bool Erechnung { get; set; }
}
}
