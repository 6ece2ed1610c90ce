/*
 * Holds one record of values as auto-properties on a subclass of DiId, with no logic of its own.
 * Every property carries the DbProperty attribute from MeldaVex.DBConnection, and nothing in the
 * class itself loads, stores or checks the values. Every value-typed property is nullable and
 * strings may be null, so a missing value stays null rather than becoming zero or an empty string.
 * The setters do no validation, so any value in a type's range is accepted.
 */
using System;
using MeldaVex.DBConnection;
namespace ValreVio
{
	public class DiEmission : DiId
	{
		[DbProperty] public string Objekt { get; set; }

		[DbProperty] public string Feuerstaette { get; set; }

		/// <summary>
		/// Datum and Frist are nullable DateTime values with no time-zone or kind handling here;
		/// null means no date, which is distinct from DateTime.MinValue.
		/// </summary>
		[DbProperty] public DateTime? Datum { get; set; }

		[DbProperty] public int? Pruefer { get; set; }

		/// <summary>
		/// Single keeps only about seven significant decimal digits, so a value read back can
		/// differ from the decimal that was entered in its last places; this applies to every
		/// Single? property in the class.
		/// </summary>
		[DbProperty] public Single? Belastung { get; set; }

		[DbProperty] public string Art { get; set; }

		/// <summary>
		/// The Em_ properties share suffixes with the Tl_ block further down (abgastemp,
		/// heizraumtemp, co2, o2, druck, co, nox, counverd, nounverd, h2otemp), but Em_russzahl and
		/// Em_staubgehalt have no Tl_ counterpart.
		/// </summary>
		[DbProperty] public Single? Em_abgastemp { get; set; }

		[DbProperty] public Single? Em_heizraumtemp { get; set; }

		[DbProperty] public Single? Em_co2 { get; set; }

		/// <summary>
		/// Int16 holds only -32768 to 32767, and assigning an int needs an explicit cast; in an
		/// unchecked context 40000 wraps to -25536. The same limit holds for Russ1–Russ3, Einheit
		/// and Archivid.
		/// </summary>
		[DbProperty] public Int16? Em_russzahl { get; set; }

		[DbProperty] public Single? Em_staubgehalt { get; set; }

		[DbProperty] public Single? Em_o2 { get; set; }

		[DbProperty] public string Oelfreiheit { get; set; }

		[DbProperty] public string Notiz { get; set; }

		[DbProperty] public Single? Em_h2otemp { get; set; }

		[DbProperty] public Single? Em_druck { get; set; }

		[DbProperty] public Single? Em_co { get; set; }

		[DbProperty] public Single? Em_nox { get; set; }

		[DbProperty] public Single? Em_counverd { get; set; }

		[DbProperty] public Single? Em_nounverd { get; set; }

		[DbProperty] public string Ok { get; set; }

		[DbProperty] public string Frei1 { get; set; }

		[DbProperty] public string Frei2 { get; set; }

		[DbProperty] public string Frei3 { get; set; }

		[DbProperty] public string Frei4 { get; set; }

		[DbProperty] public string Frei5 { get; set; }

		[DbProperty] public string Frei6 { get; set; }

		[DbProperty] public string Frei7 { get; set; }

		[DbProperty] public string Frei8 { get; set; }

		[DbProperty] public string Frei9 { get; set; }

		[DbProperty] public string Anlass { get; set; }

		[DbProperty] public string Kesseldicht { get; set; }

		[DbProperty] public string Regelung { get; set; }

		[DbProperty] public string Heizflaeche { get; set; }

		[DbProperty] public string Zuendvorgang { get; set; }

		[DbProperty] public string Rauchgasklappe { get; set; }

		[DbProperty] public string Explklappe { get; set; }

		[DbProperty] public string Russbelag { get; set; }

		[DbProperty] public string Stroemung { get; set; }

		[DbProperty] public string Schikane { get; set; }

		[DbProperty] public string Belueftung { get; set; }

		[DbProperty] public string Entlueftung { get; set; }

		[DbProperty] public string Rost { get; set; }

		[DbProperty] public string Brennstoffok { get; set; }

		[DbProperty] public string Lrg { get; set; }

		[DbProperty] public string Programm { get; set; }

		[DbProperty] public string Zusatzeinr { get; set; }

		[DbProperty] public int? Messgeraet1 { get; set; }

		[DbProperty] public int? Messgeraet2 { get; set; }

		[DbProperty] public int? Messgeraet3 { get; set; }

		/// <summary>
		/// Verlust has a Tl_ counterpart in Tl_verlust, which is declared inside the Tl_ block
		/// rather than next to it.
		/// </summary>
		[DbProperty] public Single? Verlust { get; set; }

		[DbProperty] public string Verlustmanuell { get; set; }

		[DbProperty] public Single? Verbrauch { get; set; }

		[DbProperty] public string Strahlung_jn { get; set; }

		[DbProperty] public Single? O2_bezug { get; set; }

		[DbProperty] public Int16? Russ1 { get; set; }

		[DbProperty] public Int16? Russ2 { get; set; }

		[DbProperty] public Int16? Russ3 { get; set; }

		[DbProperty] public Int16? Einheit { get; set; }

		[DbProperty] public int? Lastchangeid { get; set; }

		[DbProperty] public string Stringfeld { get; set; }

		[DbProperty] public DateTime? Frist { get; set; }

		/// <summary>
		/// Each Tl_ value is stored on its own, and the class neither compares it with nor derives
		/// it from the matching Em_ value.
		/// </summary>
		[DbProperty] public Single? Tl_abgastemp { get; set; }

		[DbProperty] public Single? Tl_heizraumtemp { get; set; }

		[DbProperty] public Single? Tl_co2 { get; set; }

		[DbProperty] public Single? Tl_o2 { get; set; }

		[DbProperty] public Single? Tl_druck { get; set; }

		[DbProperty] public Single? Tl_co { get; set; }

		[DbProperty] public Single? Tl_nox { get; set; }

		[DbProperty] public Single? Tl_counverd { get; set; }

		[DbProperty] public Single? Tl_nounverd { get; set; }

		[DbProperty] public Single? Tl_verlust { get; set; }

		[DbProperty] public Single? Tl_h2otemp { get; set; }

		[DbProperty] public string Sicherheitok { get; set; }

		[DbProperty] public string Verbindungsstkok { get; set; }

		[DbProperty] public Int16? Archivid { get; set; }

		[DbProperty] public int? Pdfid { get; set; }

		/// <summary>
		/// Fs_zug is the only property whose attribute sets ReadOnly = true. What that flag changes
		/// is decided in the DbProperty handling, not here, so check that handling before relying
		/// on a value assigned to it.
		/// </summary>
		[DbProperty(ReadOnly = true)] public Single? Fs_zug { get; set; }

		/// <summary>
		/// B01–B15 (strings) and Z01–Z15 (nullable Singles) form two numbered blocks of fifteen
		/// with matching suffixes, but nothing in the class ties a Bnn to its Znn.
		/// </summary>
		[DbProperty] public string B01 { get; set; }

		[DbProperty] public string B02 { get; set; }

		[DbProperty] public string B03 { get; set; }

		[DbProperty] public string B04 { get; set; }

		[DbProperty] public string B05 { get; set; }

		[DbProperty] public string B06 { get; set; }

		[DbProperty] public string B07 { get; set; }

		[DbProperty] public string B08 { get; set; }

		[DbProperty] public string B09 { get; set; }

		[DbProperty] public string B10 { get; set; }

		[DbProperty] public string B11 { get; set; }

		[DbProperty] public string B12 { get; set; }

		[DbProperty] public string B13 { get; set; }

		[DbProperty] public string B14 { get; set; }

		[DbProperty] public string B15 { get; set; }

		[DbProperty] public Single? Z01 { get; set; }

		[DbProperty] public Single? Z02 { get; set; }

		[DbProperty] public Single? Z03 { get; set; }

		[DbProperty] public Single? Z04 { get; set; }

		[DbProperty] public Single? Z05 { get; set; }

		[DbProperty] public Single? Z06 { get; set; }

		[DbProperty] public Single? Z07 { get; set; }

		[DbProperty] public Single? Z08 { get; set; }

		[DbProperty] public Single? Z09 { get; set; }

		[DbProperty] public Single? Z10 { get; set; }

		[DbProperty] public Single? Z11 { get; set; }

		[DbProperty] public Single? Z12 { get; set; }

		[DbProperty] public Single? Z13 { get; set; }

		[DbProperty] public Single? Z14 { get; set; }

		[DbProperty] public Single? Z15 { get; set; }

		/// <summary>
		/// Frei10–Frei15 continue the Frei1–Frei9 series declared earlier, and all fifteen are
		/// plain strings.
		/// </summary>
		[DbProperty] public string Frei10 { get; set; }

		[DbProperty] public string Frei11 { get; set; }

		[DbProperty] public string Frei12 { get; set; }

		[DbProperty] public string Frei13 { get; set; }

		[DbProperty] public string Frei14 { get; set; }

		[DbProperty] public string Frei15 { get; set; }

		/// <summary>
		/// Hdbdatum, Hdbstatus and Hdberrmess are set independently and the class keeps them in no
		/// fixed relation; for example, a status can be non-null while the date is null.
		/// </summary>
		[DbProperty] public DateTime? Hdbdatum { get; set; }

		[DbProperty] public string Hdbstatus { get; set; }

		[DbProperty] public string Hdberrmess { get; set; }
	}
}
