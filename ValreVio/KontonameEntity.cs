/*
 * Declares the column set of one record type as a DiId-derived data item with no logic of its own.
 * Every property carries DbProperty, and the five bool properties also pass DataBaseTypes.SQLite
 * to it.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiKontoname : DiId
	{
		[DbProperty]
		public string Bezeichnung { get; set; }

		[DbProperty]
		public string Nummer { get; set; }

		[DbProperty]
		public short? Kontoart { get; set; }

		[DbProperty]
		public float? Ust_proz { get; set; }

		/// <summary>
		/// This is a non-nullable bool, so a newly created item starts with false here and in the
		/// other flagged bools.
		/// </summary>
		[DbProperty(DataBaseTypes.SQLite)]
		public bool Aktiv { get; set; }

		[DbProperty(DataBaseTypes.SQLite)]
		public bool Sichtbar { get; set; }

		[DbProperty]
		public int? Ustkonto { get; set; }

		[DbProperty]
		public short? Uvacode { get; set; }

		[DbProperty(DataBaseTypes.SQLite)]
		public bool Uvasoll { get; set; }

		[DbProperty]
		public short? Bawcode { get; set; }

		[DbProperty(DataBaseTypes.SQLite)]
		public bool Bawsoll { get; set; }

		[DbProperty]
		public short? Eacode { get; set; }

		[DbProperty(DataBaseTypes.SQLite)]
		public bool Easoll { get; set; }

		[DbProperty]
		public float? Privatanteil { get; set; }

		[DbProperty]
		public int? Lastchangeid { get; set; }

		[DbProperty]
		public string Taxcode { get; set; }

		[DbProperty]
		public int? Zusatzkto { get; set; }

		[DbProperty]
		public float? Zusatzproz { get; set; }

		[DbProperty]
		public short? Verrechnungsart { get; set; }

		[DbProperty]
		public string Rechhinweis { get; set; }

		[DbProperty]
		public string Stgrundlage { get; set; }

		[DbProperty]
		public string Rctyp { get; set; }

	}
}
