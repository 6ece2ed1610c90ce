/*
 * Declares DiTarif, a data item made only of DbProperty-tagged auto-properties with no logic,
 * constructor or validation. Every value-type property is nullable except the bools, and the
 * numeric fields mix int?, short?, float? and double?. Strings and nullables start as null, and
 * bools start as false.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
 	public class DiTarif:DiId
	{

      #region Db properties     

 		[DbProperty]
	  	public string Tarifnr
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Name2
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// Firma and the other short? fields are limited to -32768 to 32767, so larger values
	  	/// cannot be stored in them.
	  	/// </summary>
	  	[DbProperty]
	  	public short? Firma
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Mitarbeiter
	  	{
	  		get;
	  		set;
	  	}
		
		/// <summary>
		/// Each bool in this class, and only those, is tagged with DataBaseTypes.PostgreSQL. Unlike
		/// the numeric fields, they cannot be null, so an unset flag reads as false.
		/// </summary>
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Kehrbuchdruck
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Kehrlistendruck
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Rechdruck
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// Hauptzeit, Nebenzeit and the other float? fields keep about seven significant digits.
	  	/// For example, 1.23456789f is stored as roughly 1.234568.
	  	/// </summary>
	  	[DbProperty]
	  	public float? Hauptzeit
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public float? Nebenzeit
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Verwendemindest
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Jahresmodus
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Kehrschema
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Aliquot
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Quittierung
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Vonrechts
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Einheithl
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Einheitnl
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
	  	public int? Route
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Terminevergeben
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Namekehrbuch
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Kategorie
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Grundgeschosse
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Namerech
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// The only property in this class that sets ReadOnly = true on its DbProperty attribute.
	  	/// </summary>
	  	[DbProperty(ReadOnly = true)]
	  	public string Sorttarif
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Extra
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Aktiviert
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Gruppentext
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Filternr
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Tariftyp
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public int? Kontoname
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Artikelmatchcode
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public int? Lieferid
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// Ekpreis and Eknebenpreis are double?, which keeps about fifteen to sixteen significant
	  	/// digits, more than the float? fields such as Zuschlag.
	  	/// </summary>
	  	[DbProperty]
	  	public double? Ekpreis
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public double? Eknebenpreis
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Bestellmenge
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Lagermenge
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Lagerbar
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Lagerort
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public float? Zuschlag
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public int? Statusid
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public float? Sonderzeit
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public float? Schmutzarbeit
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Fuerleistung
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Ean
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Palmenge
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Rabgruppe
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public float? Gewicht
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Text
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Textintern
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// Orgtxt1 to Orgtxt3 and Arttxt1 to Arttxt3 are six independent strings. Nothing here
	  	/// orders them or keeps the two sets in step.
	  	/// </summary>
	  	[DbProperty]
	  	public string Orgtxt1
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Orgtxt2
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Orgtxt3
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Arttxt1
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Arttxt2
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Arttxt3
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// Lastchangeid is an int? here, the same as the field of that name on DiSepamandat.
	  	/// </summary>
	  	[DbProperty]
	  	public int? Lastchangeid
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Brennstoff
	  	{
	  		get;
	  		set;
	  	}
		
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Fuermobile
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Routenindex
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public int? Rabattid
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Mobilepflicht
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Verbundtarif
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Termintyp
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Rechtexttyp
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Formular
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Katart
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public short? Sortierung
	  	{
	  		get;
	  		set;
	  	}
	      	
	    #endregion Db properties
	}
}
