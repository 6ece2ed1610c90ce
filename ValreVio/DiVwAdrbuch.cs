/*
 * Declares the columns of one address-book row as plain properties, each marked with DbProperty
 * and none restricted to a database type. This file adds no loading or change handling; it only
 * declares the shape of the data item.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiVwAdrbuch : DiId
    {
		[DbProperty()]
		public string Bezeichnung {get; set;}
		[DbProperty()]
		public int? Person {get; set;}
		[DbProperty()]
		public string Eintragstyp {get; set;}
		[DbProperty()]
		public int? Verwendung {get; set;}
		[DbProperty()]
		public int? Personhistoryid {get; set;}
		[DbProperty()]
		public string Titelname {get; set;}
		[DbProperty()]
		public string Name1 {get; set;}
		[DbProperty()]
		public string Name2 {get; set;}
		[DbProperty()]
		public string Name3 {get; set;}
		[DbProperty()]
		public string Vorname {get; set;}
		[DbProperty()]
		public string Titel {get; set;}
		[DbProperty()]
		public string Anrede {get; set;}
		[DbProperty()]
		public int? Adresseid {get; set;}
		[DbProperty()]
		public string Tel1 {get; set;}
		[DbProperty()]
		public string Tel2 {get; set;}
		[DbProperty()]
		public string Tel3 {get; set;}
		[DbProperty()]
		public string Fax {get; set;}
		[DbProperty()]
		public string Www {get; set;}
		[DbProperty()]
		public string Email {get; set;}
		[DbProperty()]
		public string Email2 {get; set;}
		[DbProperty()]
		public short? Emailpermission {get; set;}
		[DbProperty()]
		public short? Smsindex {get; set;}
		[DbProperty()]
		public string Strasse {get; set;}
		/// <summary>
		/// The house number appears three times: as the short Hnr and as the strings Hnrtxt and
		/// Hausnr. Nothing in this class keeps them consistent with each other.
		/// </summary>
		[DbProperty()]
		public short? Hnr {get; set;}
		[DbProperty()]
		public string Hnrtxt {get; set;}
		[DbProperty()]
		public string Hausnr {get; set;}
		[DbProperty()]
		public string Anschrift {get; set;}
		[DbProperty()]
		public int? Ortid {get; set;}
		[DbProperty()]
		public string Plz {get; set;}
		[DbProperty()]
		public string Ort {get; set;}
		[DbProperty()]
		public string Staat {get; set;}
		[DbProperty()]
		public string Bezirk {get; set;}
		[DbProperty()]
		public int? Gemeindenr {get; set;}
		[DbProperty()]
		public int? Strassenkennziffer {get; set;}
		[DbProperty()]
		public int? Ortkennziffer {get; set;}

        public DiVwAdrbuch(){}
	}

}
