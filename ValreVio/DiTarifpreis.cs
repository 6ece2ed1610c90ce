/*
 * Holds one Tarifpreis row as a plain data object with no logic of its own, inheriting from DiId.
 * Each public property carries the DbProperty attribute from the DBConnection library. Every
 * numeric and date property is a nullable type, so an absent value stays null instead of turning
 * into zero.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class DiTarifpreis : DiId
    {
		[DbProperty]
		public String Tarif { get; set; }
		[DbProperty]
		public Int16? Preisklasse { get; set; }
		[DbProperty]
		public DateTime? Datum { get; set; }
		[DbProperty]
		public Double? Hauptbetrag { get; set; }
		[DbProperty]
		public Double? Nebenbetrag { get; set; }
		[DbProperty]
		public Double? Mindestbetrag { get; set; }
		[DbProperty]
		public Double? Zusatzbetrag { get; set; }
		[DbProperty]
		public Double? Objektbetrag { get; set; }
		[DbProperty]
		public Double? Preis1 { get; set; }
		[DbProperty]
		public Double? Preis2 { get; set; }
		[DbProperty]
		public Double? Preis3 { get; set; }
		/// <summary>
		/// Einzelzuschlag is the only Single here; every other amount is a Double.
		/// </summary>
		[DbProperty]
		public Single? Einzelzuschlag { get; set; }
		[DbProperty]
		public Int16? Tariftyp { get; set; }
		[DbProperty]
		public Int16? Grundgeschosse { get; set; }
		[DbProperty]
		public Int16? Sortnr { get; set; }
		[DbProperty]
		public String Name { get; set; }
		[DbProperty]
		public String Gesetzestext { get; set; }
		[DbProperty]
		public String Gesetzeszusatz { get; set; }
	    [DbProperty]
	    public Int32? Lastchangeid { get; set; }
	    [DbProperty]
	    public Double? Preis4 { get; set; }
    }
}
