/*
 * Maps one fireplace record (Feuerstaette) between a database row and typed properties. All column
 * values live in a DiFeuerstaette data item that is created on first use; each property reads that
 * item directly and writes through SetPropValue, while LoadProperty fills the item straight from
 * an IDataReader by matching upper-case column names. InternalCheckValue and IsValidValue limit
 * coded text columns to fixed letter sets and dates to years from 1940 on. Parameter names written
 * as #name or "#name" are sent to a StringFeldHandler built over this entity, and writes by name
 * to Stringfeld are merged through it. A few members combine stored columns into a change summary,
 * a fossil-fuel flag and the plant number to use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Data;

using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio {
	/// <summary>
	/// Entitätsklasse für Feuerstaette. Erbt von <see cref="MeldaVex.DBConnection.RecordId"/>.
	/// </summary>
	public class EFeuerstaette : RecordId, IStringFeldRecord, IFeuerstaette, IRecChangeInfo, IHasPartei, IFotosAttachable, IKesaReceiver
	{
		/// <summary>
		/// Backing store for all column values of this record. It stays null until Ditem is first
		/// read, and within this class only the Ditem getter assigns it.
		/// </summary>
		private DiFeuerstaette ditem;
		public DiFeuerstaette Ditem {
			get {
				// The item is created on first access through the overridable CreateDataItem. The
				// as-cast yields null if an override returns some other DiBase type, so any
				// override must return a DiFeuerstaette or every property below fails on a null
				// data item.
				if (ditem == null) ditem = CreateDataItem() as DiFeuerstaette;
				return ditem;
			}
		}

		/// <summary>
		/// Factory used by the Ditem getter. It runs during construction, because the constructor
		/// body touches Ditem, so an override in a derived class executes before that derived
		/// class's own constructor body has run.
		/// </summary>
		protected override DiBase CreateDataItem()
		{
			return new DiFeuerstaette();
		}
		
		/// <summary>
		/// Sets starting values directly on the data item and bypasses SetPropValue, so none of the
		/// per-property handling a setter would trigger happens here. Reading Ditem here also makes
		/// the data item exist from the moment the entity is constructed.
		/// </summary>
		public EFeuerstaette()
		{
			Ditem.Objekt = null;
			Ditem.Bezeichnung = null;
			// Of the bool columns, only Eigenpruefung, Vbfixverlegt and Altanlage are set here.
			// Pruefbar and Pruefpflicht keep whatever value a fresh DiFeuerstaette holds.
			Ditem.Eigenpruefung = false;
			Ditem.Vbfixverlegt = false;
			Ditem.Altanlage = false;
		}
		
		/// <summary>Über diese Eigenschaft kann auf die ID zugegriffen werden.</summary>
		protected override int? IdGetter() { return Ditem.Id; }
		/// <summary>
		/// The id sits on the data item next to the ordinary columns. The base class reaches it
		/// only through this getter and setter pair, so it shares the data item's lifetime.
		/// </summary>
		protected override void IdSetter(int? value) { Ditem.Id = value; }
		
		/// <summary>Objekt des Feuerstaetteelements, dem die Feuerstaette zugeordnet ist.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Objekt {
			// The getter returns the stored value unchanged. It calls neither SetPropValue nor any
			// value check.
			get { return Ditem.Objekt; }
			// This is the pattern of each writable property in this class. SetPropValue receives
			// the property name, the current stored value, the new value and a true flag, and its
			// return value is what gets written back. A setter therefore never stores value into
			// the data item by itself.
			set { Ditem.Objekt = this.SetPropValue("Objekt", Ditem.Objekt, value, true); }
		}
		
		/// <summary>Bezeichnung der Feuerstaette.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Bezeichnung {
			get { return Ditem.Bezeichnung; }
			set { Ditem.Bezeichnung = this.SetPropValue("Bezeichnung", Ditem.Bezeichnung, value, true); }
		}
		
		/// <summary>Installationsfirma der Feuerstätte. Verweist auf die ID einer Partei.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Installationsfirma {
			get { return Ditem.Installationsfirma; }
			// Holds a bare int id. Nothing in this class checks that a party with this id exists
			// or that the value is positive.
			set { Ditem.Installationsfirma = this.SetPropValue("Installationsfirma", Ditem.Installationsfirma, value, true); }
		}

		/// <summary>Zusätzliche Typbezeichnung des Kessels.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Typbezeichnung {
			get { return Ditem.Typbezeichnung; }
			set { Ditem.Typbezeichnung = this.SetPropValue("Typbezeichnung", Ditem.Typbezeichnung, value, true); }
		}

		/// <summary>Beschreibung des Rauchfangs.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Rauchfang {
			get { return Ditem.Rauchfang; }
			set { Ditem.Rauchfang = this.SetPropValue("Rauchfang", Ditem.Rauchfang, value, true); }
		}

		/// <summary>ID der Partei. Verweist auf die Id-Eigenschaft der EVertragspartei-Instanz</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Parteiid {
			get { return Ditem.Parteiid; }
			// LoadProperty fills this with ReadIntValue from the PARTEIID column. As with
			// Installationsfirma, this class applies no existence or range check.
			set { Ditem.Parteiid = this.SetPropValue("Parteiid", Ditem.Parteiid, value, true); }
		}

		/// <summary>Pruefintervall der Feuerstaette</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Betrieb {
			get { return Ditem.Betrieb; }
			// A short? column. LoadProperty reads it with ReadShortValue, so the database value
			// must fit the short range of -32768 to 32767.
			set { Ditem.Betrieb = this.SetPropValue("Betrieb", Ditem.Betrieb, value, true); }
		}

		/// <summary>Interne Notiz zur zu dieser Feuerstätte.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Notiz {
			get { return Ditem.Notiz; }
			set { Ditem.Notiz = this.SetPropValue("Notiz", Ditem.Notiz, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Baujahr.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? W_baujahr {
			get { return Ditem.W_baujahr; }
			set { Ditem.W_baujahr = this.SetPropValue("W_baujahr", Ditem.W_baujahr, value, true); }
		}

		/// <summary>Besonderheiten bez. Rueckbrandsicherung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Rueckbrandsich {
			get { return Ditem.Rueckbrandsich; }
			set { Ditem.Rueckbrandsich = this.SetPropValue("Rueckbrandsich", Ditem.Rueckbrandsich, value, true); }
		}

		/// <summary>Wassergehalt der Anlage.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Wassergehalt {
			get { return Ditem.Wassergehalt; }
			// Float columns like this one are read with ReadFloatValue and go through no range
			// check in this class, so negative or zero amounts are accepted.
			set { Ditem.Wassergehalt = this.SetPropValue("Wassergehalt", Ditem.Wassergehalt, value, true); }
		}

		/// <summary>Luftquerschnitt/Anlage.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Luftquerschnitt {
			get { return Ditem.Luftquerschnitt; }
			set { Ditem.Luftquerschnitt = this.SetPropValue("Luftquerschnitt", Ditem.Luftquerschnitt, value, true); }
		}

		/// <summary>Geraetetyp des Kessels.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Geraetetyp {
			get { return Ditem.Geraetetyp; }
			set { Ditem.Geraetetyp = this.SetPropValue("Geraetetyp", Ditem.Geraetetyp, value, true); }
		}

		/// <summary>Öler/Vergaser Baujahr.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? V_baujahr {
			get { return Ditem.V_baujahr; }
			set { Ditem.V_baujahr = this.SetPropValue("V_baujahr", Ditem.V_baujahr, value, true); }
		}

		/// <summary>Oelverbrauch/Durchsatz in kg/h beim Öler/Vergaser.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? V_durchsatz {
			get { return Ditem.V_durchsatz; }
			// A float? value. No unit conversion happens anywhere in this class, so whatever unit
			// the caller uses is stored as given.
			set { Ditem.V_durchsatz = this.SetPropValue("V_durchsatz", Ditem.V_durchsatz, value, true); }
		}

		/// <summary>Tankbehaelter Nummer.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string T_nummer {
			get { return Ditem.T_nummer; }
			set { Ditem.T_nummer = this.SetPropValue("T_nummer", Ditem.T_nummer, value, true); }
		}

		/// <summary>Tankbehaelter Baujahr.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? T_baujahr {
			get { return Ditem.T_baujahr; }
			set { Ditem.T_baujahr = this.SetPropValue("T_baujahr", Ditem.T_baujahr, value, true); }
		}

		/// <summary>Anzahl Tankbehaelter.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? T_gefaesse {
			get { return Ditem.T_gefaesse; }
			// A short? count. Neither InternalCheckValue nor IsValidValue handles this column, so
			// any value, including 0 or a negative number, only meets the base class checks.
			set { Ditem.T_gefaesse = this.SetPropValue("T_gefaesse", Ditem.T_gefaesse, value, true); }
		}

		/// <summary>Tankbehaelter Volumen gesamt.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? T_volumen {
			get { return Ditem.T_volumen; }
			set { Ditem.T_volumen = this.SetPropValue("T_volumen", Ditem.T_volumen, value, true); }
		}

		/// <summary>Brennstoffbehaelter Temperaturwaechter.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string T_tempwaechter {
			get { return Ditem.T_tempwaechter; }
			// InternalCheckValue accepts only null, "J", "N" or "X" for this column. The
			// comparison is case-sensitive, so "j" or "Ja" is rejected.
			set { Ditem.T_tempwaechter = this.SetPropValue("T_tempwaechter", Ditem.T_tempwaechter, value, true); }
		}

		/// <summary>Brennstoffbehaelter Tagesbehaelter.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string T_tagesbehaelter {
			get { return Ditem.T_tagesbehaelter; }
			// This column is limited to the same J/N/X letter set as T_tempwaechter by
			// InternalCheckValue.
			set { Ditem.T_tagesbehaelter = this.SetPropValue("T_tagesbehaelter", Ditem.T_tagesbehaelter, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Innenlichte gesamt.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Vb_innenlichte {
			get { return Ditem.Vb_innenlichte; }
			set { Ditem.Vb_innenlichte = this.SetPropValue("Vb_innenlichte", Ditem.Vb_innenlichte, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Rohrlaenge Gesamt.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Vb_rohrgesamt {
			get { return Ditem.Vb_rohrgesamt; }
			set { Ditem.Vb_rohrgesamt = this.SetPropValue("Vb_rohrgesamt", Ditem.Vb_rohrgesamt, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Anschlusshoehe.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Vb_anschlusshoehe {
			get { return Ditem.Vb_anschlusshoehe; }
			set { Ditem.Vb_anschlusshoehe = this.SetPropValue("Vb_anschlusshoehe", Ditem.Vb_anschlusshoehe, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Anzahl Bögen.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_bogen {
			get { return Ditem.Vb_bogen; }
			// Although the summary speaks of a number of bends, this column is text and is read
			// with ReadStringValue. No numeric check applies to it in this class.
			set { Ditem.Vb_bogen = this.SetPropValue("Vb_bogen", Ditem.Vb_bogen, value, true); }
		}

		/// <summary>Behaelterart.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string T_behaelterart {
			get { return Ditem.T_behaelterart; }
			set { Ditem.T_behaelterart = this.SetPropValue("T_behaelterart", Ditem.T_behaelterart, value, true); }
		}

		/// <summary>Lagerung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string T_lagerung {
			get { return Ditem.T_lagerung; }
			set { Ditem.T_lagerung = this.SetPropValue("T_lagerung", Ditem.T_lagerung, value, true); }
		}

		/// <summary>Rauchgasueberwachung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Rauchgasueberw {
			get { return Ditem.Rauchgasueberw; }
			set { Ditem.Rauchgasueberw = this.SetPropValue("Rauchgasueberw", Ditem.Rauchgasueberw, value, true); }
		}

		/// <summary>Wasserfuehrung/ Anlage Anordnung (Wo/Wu).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string W_lage {
			get { return Ditem.W_lage; }
			set { Ditem.W_lage = this.SetPropValue("W_lage", Ditem.W_lage, value, true); }
		}

		/// <summary>Beschickung/ Anzündung (F/E/W).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Beschickung {
			get { return Ditem.Beschickung; }
			set { Ditem.Beschickung = this.SetPropValue("Beschickung", Ditem.Beschickung, value, true); }
		}

		/// <summary>Luftzufuhr (Innen/Aussen).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Luftzufuhr {
			get { return Ditem.Luftzufuhr; }
			// Luftzufuhr has no case in either check method, so its values fall through to the
			// base class checks.
			set { Ditem.Luftzufuhr = this.SetPropValue("Luftzufuhr", Ditem.Luftzufuhr, value, true); }
		}

		/// <summary>Warmwasserbereitung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Warmwasser {
			get { return Ditem.Warmwasser; }
			// InternalCheckValue allows null, "J", "N" and "X" for Warmwasser. Any other string,
			// or a non-string value such as the char 'J', returns false.
			set { Ditem.Warmwasser = this.SetPropValue("Warmwasser", Ditem.Warmwasser, value, true); }
		}

		/// <summary>Heizung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Heizung {
			get { return Ditem.Heizung; }
			// Heizung is validated with the same J/N/X set as Warmwasser.
			set { Ditem.Heizung = this.SetPropValue("Heizung", Ditem.Heizung, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Waermedaemmung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_waermedaemmung {
			get { return Ditem.Vb_waermedaemmung; }
			// InternalCheckValue allows only J, N or X here. The similarly named Waermedaemmung
			// column uses a different set (N, J, T) in IsValidValue.
			set { Ditem.Vb_waermedaemmung = this.SetPropValue("Vb_waermedaemmung", Ditem.Vb_waermedaemmung, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Pruefoeffnung in der Waermedaemmung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_pruefoeffnung {
			get { return Ditem.Vb_pruefoeffnung; }
			// This column is limited to the J/N/X letters by InternalCheckValue.
			set { Ditem.Vb_pruefoeffnung = this.SetPropValue("Vb_pruefoeffnung", Ditem.Vb_pruefoeffnung, value, true); }
		}

		/// <summary>Vebrennungsluftleitung War.erforderlich.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_waermeerf {
			get { return Ditem.Vb_waermeerf; }
			// This column is limited to the J/N/X letters by InternalCheckValue.
			set { Ditem.Vb_waermeerf = this.SetPropValue("Vb_waermeerf", Ditem.Vb_waermeerf, value, true); }
		}

		/// <summary>Vebrennungsluftleitung Pruefoeffnung erforderlich.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_prueferf {
			get { return Ditem.Vb_prueferf; }
			// This column is limited to the J/N/X letters by InternalCheckValue.
			set { Ditem.Vb_prueferf = this.SetPropValue("Vb_prueferf", Ditem.Vb_prueferf, value, true); }
		}

		/// <summary>Absperreinrichtung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Absperr {
			get { return Ditem.Absperr; }
			// This column is limited to the J/N/X letters by InternalCheckValue, matched
			// case-sensitively.
			set { Ditem.Absperr = this.SetPropValue("Absperr", Ditem.Absperr, value, true); }
		}

		/// <summary>Oeler/Vergaser Type/Typenschluessel.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string V_type {
			get { return Ditem.V_type; }
			// V_type is the last of the three parts GetChangeInfo joins, so changing it changes
			// the change summary text.
			set { Ditem.V_type = this.SetPropValue("V_type", Ditem.V_type, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Type/Typenschluessel.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string W_type {
			get { return Ditem.W_type; }
			set { Ditem.W_type = this.SetPropValue("W_type", Ditem.W_type, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Bauart.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string W_bauart {
			get { return Ditem.W_bauart; }
			set { Ditem.W_bauart = this.SetPropValue("W_bauart", Ditem.W_bauart, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Nennleistung Minimum.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Nennleistung_min {
			get { return Ditem.Nennleistung_min; }
			// The minimum and maximum are stored separately. Nothing in this class keeps
			// Nennleistung_min at or below Nennleistung_max, so a caller must enforce that order
			// if it needs it.
			set { Ditem.Nennleistung_min = this.SetPropValue("Nennleistung_min", Ditem.Nennleistung_min, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Nennleistung Maximum.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Nennleistung_max {
			get { return Ditem.Nennleistung_max; }
			set { Ditem.Nennleistung_max = this.SetPropValue("Nennleistung_max", Ditem.Nennleistung_max, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Nennbelastung Minimum (kW).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Nennbelastung_min {
			get { return Ditem.Nennbelastung_min; }
			// Like the Nennleistung pair, the two Nennbelastung bounds are stored independently
			// and are not compared with each other here.
			set { Ditem.Nennbelastung_min = this.SetPropValue("Nennbelastung_min", Ditem.Nennbelastung_min, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Nennbelastung Maximum (kW).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Nennbelastung_max {
			get { return Ditem.Nennbelastung_max; }
			set { Ditem.Nennbelastung_max = this.SetPropValue("Nennbelastung_max", Ditem.Nennbelastung_max, value, true); }
		}

		/// <summary>Wasserfuehrung/Anlage Dimensionierung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Dimensionierung {
			get { return Ditem.Dimensionierung; }
			set { Ditem.Dimensionierung = this.SetPropValue("Dimensionierung", Ditem.Dimensionierung, value, true); }
		}

		/// <summary>Aufstellung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Aufstellung {
			get { return Ditem.Aufstellung; }
			set { Ditem.Aufstellung = this.SetPropValue("Aufstellung", Ditem.Aufstellung, value, true); }
		}

		/// <summary>Lastausgleich.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Lastausgleich {
			get { return Ditem.Lastausgleich; }
			// Lastausgleich is one of the columns InternalCheckValue limits to J, N or X.
			set { Ditem.Lastausgleich = this.SetPropValue("Lastausgleich", Ditem.Lastausgleich, value, true); }
		}

		/// <summary>Oeler/Vergaser Duesengroesse.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? V_duesengroesse {
			get { return Ditem.V_duesengroesse; }
			set { Ditem.V_duesengroesse = this.SetPropValue("V_duesengroesse", Ditem.V_duesengroesse, value, true); }
		}

		/// <summary>Oeler/Vergaser Duesenwinkel.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? V_duesenwinkel {
			get { return Ditem.V_duesenwinkel; }
			set { Ditem.V_duesenwinkel = this.SetPropValue("V_duesenwinkel", Ditem.V_duesenwinkel, value, true); }
		}

		/// <summary>Waermedaemmung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Waermedaemmung {
			get { return Ditem.Waermedaemmung; }
			// IsValidValue accepts only null, "N", "J" or "T" here. The property name is matched
			// ignoring case, but the letters must be upper case.
			set { Ditem.Waermedaemmung = this.SetPropValue("Waermedaemmung", Ditem.Waermedaemmung, value, true); }
		}

		/// <summary>Waermeschutz saniert.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Waermesaniert {
			get { return Ditem.Waermesaniert; }
			// Waermesaniert shares the N/J/T set with Waermedaemmung in IsValidValue.
			set { Ditem.Waermesaniert = this.SetPropValue("Waermesaniert", Ditem.Waermesaniert, value, true); }
		}

		/// <summary>Regelung automatisiert.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Regelung_auto {
			get { return Ditem.Regelung_auto; }
			// IsValidValue accepts only "K", "G" or "M" for this column. Any other non-null value
			// is rejected.
			set { Ditem.Regelung_auto = this.SetPropValue("Regelung_auto", Ditem.Regelung_auto, value, true); }
		}

		/// <summary>Kondensatablauf definiert.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Kondensatablauf {
			get { return Ditem.Kondensatablauf; }
			// Kondensatablauf is limited to J, N or X by InternalCheckValue.
			set { Ditem.Kondensatablauf = this.SetPropValue("Kondensatablauf", Ditem.Kondensatablauf, value, true); }
		}

		/// <summary>Manipulationsschutz von der Regelung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Regelung_man {
			get { return Ditem.Regelung_man; }
			// Regelung_man uses the J/N/X set, unlike Regelung_auto, which IsValidValue limits to
			// K/G/M.
			set { Ditem.Regelung_man = this.SetPropValue("Regelung_man", Ditem.Regelung_man, value, true); }
		}

		/// <summary>Temperaturgefuehrt.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Temperaturgefuehrt {
			get { return Ditem.Temperaturgefuehrt; }
			// InternalCheckValue limits this column to J, N or X.
			set { Ditem.Temperaturgefuehrt = this.SetPropValue("Temperaturgefuehrt", Ditem.Temperaturgefuehrt, value, true); }
		}

		/// <summary>Sommerwasser.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Sommerwasser {
			get { return Ditem.Sommerwasser; }
			// InternalCheckValue limits this column to J, N or X.
			set { Ditem.Sommerwasser = this.SetPropValue("Sommerwasser", Ditem.Sommerwasser, value, true); }
		}

		/// <summary>Pruefbar.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public bool Pruefbar {
			get { return Ditem.Pruefbar; }
			// The property is a non-nullable bool, yet InternalCheckValue also accepts the strings
			// "J", "N" or "X" for it. It accepts a boxed bool before checking the letters.
			set { Ditem.Pruefbar = this.SetPropValue("Pruefbar", Ditem.Pruefbar, value, true); }
		}

		/// <summary>Wartungspflicht veranlast.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public bool Pruefpflicht {
			get { return Ditem.Pruefpflicht; }
			// This column is checked the same way as Pruefbar: any bool passes, and otherwise only
			// J, N or X pass.
			set { Ditem.Pruefpflicht = this.SetPropValue("Pruefpflicht", Ditem.Pruefpflicht, value, true); }
		}

		/// <summary>Beschickungsart/ Brennstoff beschickung (K/M/A).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Beschickungsart {
			get { return Ditem.Beschickungsart; }
			// IsValidValue accepts exactly "M", "A", "N" or "Ü" for this column. Values are
			// compared case-sensitively.
			set { Ditem.Beschickungsart = this.SetPropValue("Beschickungsart", Ditem.Beschickungsart, value, true); }
		}

		/// <summary>Abzug.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Abzug {
			get { return Ditem.Abzug; }
			// IsValidValue allows only "N" or "G" here. Every other non-null value fails.
			set { Ditem.Abzug = this.SetPropValue("Abzug", Ditem.Abzug, value, true); }
		}

		/// <summary>Luftverbund.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Luftverbund {
			get { return Ditem.Luftverbund; }
			// IsValidValue accepts only "RLA", "RLUA" or "FLA" for Luftverbund. "rla" fails,
			// because only the property name is compared ignoring case.
			set { Ditem.Luftverbund = this.SetPropValue("Luftverbund", Ditem.Luftverbund, value, true); }
		}

		/// <summary>Verbrennungsluftleitung Einbauten.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_einbauten {
			get { return Ditem.Vb_einbauten; }
			set { Ditem.Vb_einbauten = this.SetPropValue("Vb_einbauten", Ditem.Vb_einbauten, value, true); }
		}

		/// <summary>Oelfeuerungsanlage uber ... KW.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Raumgroesse {
			get { return Ditem.Raumgroesse; }
			set { Ditem.Raumgroesse = this.SetPropValue("Raumgroesse", Ditem.Raumgroesse, value, true); }
		}

		/// <summary>Verrechnungsdatum der letzten Messung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public DateTime? Letztepruefung {
			get { return Ditem.Letztepruefung; }
			// InternalCheckValue converts the value with Convert.ToDateTime and accepts it only
			// when the year is 1940 or later. For example, 1939-12-31 fails, 1940-01-01 passes,
			// and an unparsable string fails through the caught exception.
			set { Ditem.Letztepruefung = this.SetPropValue("Letztepruefung", Ditem.Letztepruefung, value, true); }
		}

		/// <summary>Verrechnungsdatum der naechsten Messung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public DateTime? Naechstepruefung {
			get { return Ditem.Naechstepruefung; }
			// It has the same 1940 lower bound as Letztepruefung. No code here requires this date
			// to lie after Letztepruefung.
			set { Ditem.Naechstepruefung = this.SetPropValue("Naechstepruefung", Ditem.Naechstepruefung, value, true); }
		}

		/// <summary>Brennstoff.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Brennstoff {
			get { return Ditem.Brennstoff; }
			// Brennstoff is free text with no check. Fossil decides on Brennstoffart and
			// Brennstofftyp instead, never on this column.
			set { Ditem.Brennstoff = this.SetPropValue("Brennstoff", Ditem.Brennstoff, value, true); }
		}

		/// <summary>Kesselart (S/H/M/N).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Kesselart {
			get { return Ditem.Kesselart; }
			// Although the summary names letters, neither check method has a case for Kesselart,
			// so any text reaches only the base checks.
			set { Ditem.Kesselart = this.SetPropValue("Kesselart", Ditem.Kesselart, value, true); }
		}

		/// <summary>Brennerart.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Brennerart {
			get { return Ditem.Brennerart; }
			set { Ditem.Brennerart = this.SetPropValue("Brennerart", Ditem.Brennerart, value, true); }
		}

		/// <summary>Frei1.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei1 {
			get { return Ditem.Frei1; }
			set { Ditem.Frei1 = this.SetPropValue("Frei1", Ditem.Frei1, value, true); }
		}

		/// <summary>Frei2.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei2 {
			get { return Ditem.Frei2; }
			set { Ditem.Frei2 = this.SetPropValue("Frei2", Ditem.Frei2, value, true); }
		}

		/// <summary>Frei3.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei3 {
			get { return Ditem.Frei3; }
			set { Ditem.Frei3 = this.SetPropValue("Frei3", Ditem.Frei3, value, true); }
		}

		/// <summary>Frei4.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei4 {
			get { return Ditem.Frei4; }
			set { Ditem.Frei4 = this.SetPropValue("Frei4", Ditem.Frei4, value, true); }
		}

		/// <summary>Frei5.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei5 {
			get { return Ditem.Frei5; }
			set { Ditem.Frei5 = this.SetPropValue("Frei5", Ditem.Frei5, value, true); }
		}

		/// <summary>Frei6.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei6 {
			get { return Ditem.Frei6; }
			set { Ditem.Frei6 = this.SetPropValue("Frei6", Ditem.Frei6, value, true); }
		}

		/// <summary>Frei7.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei7 {
			get { return Ditem.Frei7; }
			set { Ditem.Frei7 = this.SetPropValue("Frei7", Ditem.Frei7, value, true); }
		}

		/// <summary>Frei8.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei8 {
			get { return Ditem.Frei8; }
			set { Ditem.Frei8 = this.SetPropValue("Frei8", Ditem.Frei8, value, true); }
		}

		/// <summary>Frei9.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei9 {
			get { return Ditem.Frei9; }
			set { Ditem.Frei9 = this.SetPropValue("Frei9", Ditem.Frei9, value, true); }
		}

		/// <summary>Zaehlstelle.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Anlagennummer {
			get { return Ditem.Anlagennummer; }
			// VerwendeteAnlagenNummer falls back to this value only when Anlnr is null.
			set { Ditem.Anlagennummer = this.SetPropValue("Anlagennummer", Ditem.Anlagennummer, value, true); }
		}

		/// <summary>Pruefintervall.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Pruefintervall {
			get { return Ditem.Pruefintervall; }
			// A short? value read with ReadShortValue. This class applies no range check to the
			// interval.
			set { Ditem.Pruefintervall = this.SetPropValue("Pruefintervall", Ditem.Pruefintervall, value, true); }
		}

		/// <summary>Duesenfabrikat.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Duesenfabr {
			get { return Ditem.Duesenfabr; }
			set { Ditem.Duesenfabr = this.SetPropValue("Duesenfabr", Ditem.Duesenfabr, value, true); }
		}

		/// <summary>Eigenpruefung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public bool Eigenpruefung {
			get { return Ditem.Eigenpruefung; }
			// The constructor sets this to false. LoadProperty later overwrites it with
			// ReadBoolValue when the column is present.
			set { Ditem.Eigenpruefung = this.SetPropValue("Eigenpruefung", Ditem.Eigenpruefung, value, true); }
		}

		/// <summary>Diese Eigenschaft gibt die ausgestrahlte Energie an. Wird auch für &quot;Blaue Flamme&quot; verwendet; Zaehlnummer Taktstrecke/Eigentumsnummer Vorrichtung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Strahlung {
			get { return Ditem.Strahlung; }
			set { Ditem.Strahlung = this.SetPropValue("Strahlung", Ditem.Strahlung, value, true); }
		}

		/// <summary>Handelsname der Düse.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string V_duese {
			get { return Ditem.V_duese; }
			set { Ditem.V_duese = this.SetPropValue("V_duese", Ditem.V_duese, value, true); }
		}

		/// <summary>Verbrennungsluftleitung Abgasstutzeninnendurchmesser.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Vb_abgasstutzen {
			get { return Ditem.Vb_abgasstutzen; }
			set { Ditem.Vb_abgasstutzen = this.SetPropValue("Vb_abgasstutzen", Ditem.Vb_abgasstutzen, value, true); }
		}

		/// <summary>Verbrennungsluftleitung Bauart.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_bauart {
			get { return Ditem.Vb_bauart; }
			set { Ditem.Vb_bauart = this.SetPropValue("Vb_bauart", Ditem.Vb_bauart, value, true); }
		}

		/// <summary>Verbrennungsluftleitung Type.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_type {
			get { return Ditem.Vb_type; }
			set { Ditem.Vb_type = this.SetPropValue("Vb_type", Ditem.Vb_type, value, true); }
		}

		/// <summary>Verbrennungsluftleitung Baustoff.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vb_baustoff {
			get { return Ditem.Vb_baustoff; }
			set { Ditem.Vb_baustoff = this.SetPropValue("Vb_baustoff", Ditem.Vb_baustoff, value, true); }
		}

		/// <summary>Basisdatum für die Berechnung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public DateTime? Basisdatum {
			get { return Ditem.Basisdatum; }
			// The third date column with the year ≥ 1940 rule in InternalCheckValue. A value
			// Convert.ToDateTime cannot convert makes the check return false.
			set { Ditem.Basisdatum = this.SetPropValue("Basisdatum", Ditem.Basisdatum, value, true); }
		}

		/// <summary>Position im Stockwerk, Abstand von der Oestlichen Wand.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Koordinaten1 {
			get { return Ditem.Koordinaten1; }
			// The three Koordinaten values are short? and independent of each other. This class
			// does no unit handling or bounds check on them.
			set { Ditem.Koordinaten1 = this.SetPropValue("Koordinaten1", Ditem.Koordinaten1, value, true); }
		}

		/// <summary>Position im Stockwerk, Abstand von der Noerdlichen Wand.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Koordinaten2 {
			get { return Ditem.Koordinaten2; }
			set { Ditem.Koordinaten2 = this.SetPropValue("Koordinaten2", Ditem.Koordinaten2, value, true); }
		}

		/// <summary>Hoehe ueber Erdgeschoss.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Koordinaten3 {
			get { return Ditem.Koordinaten3; }
			set { Ditem.Koordinaten3 = this.SetPropValue("Koordinaten3", Ditem.Koordinaten3, value, true); }
		}

		/// <summary>Eigenschaft wird im VTO verwendet, um den Status &quot;periodisch&quot; anzeigen zu können. Nur zur Anzeige, hat sonst keinerlei Bedeutung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Messungperiodisch {
			get { return Ditem.Messungperiodisch; }
			// InternalCheckValue limits this display-only column to J, N or X, like the other
			// flag-style text columns.
			set { Ditem.Messungperiodisch = this.SetPropValue("Messungperiodisch", Ditem.Messungperiodisch, value, true); }
		}

		/// <summary>Termin ID des TOV-Termins.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Terminid {
			get { return Ditem.Terminid; }
			set { Ditem.Terminid = this.SetPropValue("Terminid", Ditem.Terminid, value, true); }
		}

		/// <summary>Kesselhersteller.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Kesselhersteller {
			get { return Ditem.Kesselhersteller; }
			// This value forms the middle part of the GetChangeInfo text, between Bezeichnung and
			// V_type.
			set { Ditem.Kesselhersteller = this.SetPropValue("Kesselhersteller", Ditem.Kesselhersteller, value, true); }
		}

		/// <summary>Brennerhersteller.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Brennerhersteller {
			get { return Ditem.Brennerhersteller; }
			set { Ditem.Brennerhersteller = this.SetPropValue("Brennerhersteller", Ditem.Brennerhersteller, value, true); }
		}

		/// <summary>Gibt an, ob die Luftleitung im Dachboden fixverlegt erfolgt ist). In diesem Fall sind alle nachfolgenden Arbeiten bei der die Luftleitung "erneuert" wird, nicht verrechenbar, da es sich um eine "Reparatur" handelt.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public bool Vbfixverlegt {
			get { return Ditem.Vbfixverlegt; }
			// The constructor starts this at false, so a new entity counts as not fixed-laid until
			// it is set or loaded.
			set { Ditem.Vbfixverlegt = this.SetPropValue("Vbfixverlegt", Ditem.Vbfixverlegt, value, true); }
		}

		/// <summary>Beinhaltet die Sortierung am Doul (Eigentümer, Vertrag und Benennungsnr.).</summary>
		/// <retarks></retarks>
		public string Sortfeuer {
			// This property is read-only. It can only be filled by the SORTFEUER case in
			// LoadProperty, so it never passes through SetPropValue.
			get { return Ditem.Sortfeuer; }
		}

		/// <summary>Zeigt an, ob die Feuerstaette aus dem Altbestand stammt. Wird beim Import im VTO gesetzt.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public bool Altanlage {
			get { return Ditem.Altanlage; }
			// The constructor starts this at false; loading the ALTANLAGE column replaces that.
			set { Ditem.Altanlage = this.SetPropValue("Altanlage", Ditem.Altanlage, value, true); }
		}

		/// <summary>Lastchangeid des Datensatzes.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Lastchangeid {
			get { return Ditem.Lastchangeid; }
			set { Ditem.Lastchangeid = this.SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); }
		}

		/// <summary>Erweiterbares Feld für Stringinformationen.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Stringfeld {
			get { return Ditem.Stringfeld; }
			// Assigning this property goes through SetPropValue like the others. Only a write
			// routed by name through InternalSetValue with exactly "Stringfeld" is merged via
			// FieldHandler.MergeValue.
			set { Ditem.Stringfeld = this.SetPropValue("Stringfeld", Ditem.Stringfeld, value, true); }
		}

		/// <summary>ID im Altbestand.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Oldid {
			get { return Ditem.Oldid; }
			set { Ditem.Oldid = this.SetPropValue("Oldid", Ditem.Oldid, value, true); }
		}

		/// <summary>Brennstoffart.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Brennstoffart {
			get { return Ditem.Brennstoffart; }
			// InternalCheckValue accepts "F", "Ö", "G", "?" or "-" here. Fossil returns true for
			// "G" and "Ö", and for "F" only together with Brennstofftyp "KK".
			set { Ditem.Brennstoffart = this.SetPropValue("Brennstoffart", Ditem.Brennstoffart, value, true); }
		}

		/// <summary>Brennstofftyp.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Brennstofftyp {
			get { return Ditem.Brennstofftyp; }
			// Fossil reads this value only when Brennstoffart is "F", and then only the exact
			// value "KK" counts as fossil.
			set { Ditem.Brennstofftyp = this.SetPropValue("Brennstofftyp", Ditem.Brennstofftyp, value, true); }
		}

		/// <summary>Brennertyp.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Brennertyp {
			get { return Ditem.Brennertyp; }
			// InternalCheckValue restricts this column to "G", "B" or "A", matched
			// case-sensitively.
			set { Ditem.Brennertyp = this.SetPropValue("Brennertyp", Ditem.Brennertyp, value, true); }
		}

		/// <summary>CE Zeichen.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Cezeichen {
			get { return Ditem.Cezeichen; }
			set { Ditem.Cezeichen = this.SetPropValue("Cezeichen", Ditem.Cezeichen, value, true); }
		}

		/// <summary>Herstellernummer bzw. Seriennummer.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Herstellernr {
			get { return Ditem.Herstellernr; }
			set { Ditem.Herstellernr = this.SetPropValue("Herstellernr", Ditem.Herstellernr, value, true); }
		}

		/// <summary>Brennwert (H, L).</summary>
		/// <retarks></retarks>
		public string Brennwert {
			// This property is read-only and gets its value solely from the BRENNWERT case of
			// LoadProperty.
			get { return Ditem.Brennwert; }
		}

		/// <summary>Aggregatszustand (s, f, g).</summary>
		/// <retarks></retarks>
		public string Aggregatszustand {
			// This property is read-only as well and is set only when LoadProperty meets the
			// AGGREGATSZUSTAND column.
			get { return Ditem.Aggregatszustand; }
		}

		/// <summary>Name des Messers bzw des Pruefenden.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Pruefername {
			get { return Ditem.Pruefername; }
			set { Ditem.Pruefername = this.SetPropValue("Pruefername", Ditem.Pruefername, value, true); }
		}

		/// <summary>Favorit.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Fav {
			get { return Ditem.Fav; }
			// Fav is limited to J, N or X by InternalCheckValue.
			set { Ditem.Fav = this.SetPropValue("Fav", Ditem.Fav, value, true); }
		}

		/// <summary>Auswahlbox 1.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B01 {
			get { return Ditem.B01; }
			// B01 through B15 are unchecked text slots. Each maps one-to-one to a column of the
			// same upper-case name in LoadProperty.
			set { Ditem.B01 = this.SetPropValue("B01", Ditem.B01, value, true); }
		}

		/// <summary>Auswahlbox 2.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B02 {
			get { return Ditem.B02; }
			set { Ditem.B02 = this.SetPropValue("B02", Ditem.B02, value, true); }
		}

		/// <summary>Auswahlbox 3.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B03 {
			get { return Ditem.B03; }
			set { Ditem.B03 = this.SetPropValue("B03", Ditem.B03, value, true); }
		}

		/// <summary>Auswahlbox 4.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B04 {
			get { return Ditem.B04; }
			set { Ditem.B04 = this.SetPropValue("B04", Ditem.B04, value, true); }
		}

		/// <summary>Auswahlbox 5.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B05 {
			get { return Ditem.B05; }
			set { Ditem.B05 = this.SetPropValue("B05", Ditem.B05, value, true); }
		}

		/// <summary>Auswahlbox 6.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B06 {
			get { return Ditem.B06; }
			set { Ditem.B06 = this.SetPropValue("B06", Ditem.B06, value, true); }
		}

		/// <summary>Auswahlbox 7.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B07 {
			get { return Ditem.B07; }
			set { Ditem.B07 = this.SetPropValue("B07", Ditem.B07, value, true); }
		}

		/// <summary>Auswahlbox 8.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B08 {
			get { return Ditem.B08; }
			set { Ditem.B08 = this.SetPropValue("B08", Ditem.B08, value, true); }
		}

		/// <summary>Auswahlbox 9.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B09 {
			get { return Ditem.B09; }
			set { Ditem.B09 = this.SetPropValue("B09", Ditem.B09, value, true); }
		}

		/// <summary>Auswahlbox 10.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B10 {
			get { return Ditem.B10; }
			set { Ditem.B10 = this.SetPropValue("B10", Ditem.B10, value, true); }
		}

		/// <summary>Auswahlbox 11.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B11 {
			get { return Ditem.B11; }
			set { Ditem.B11 = this.SetPropValue("B11", Ditem.B11, value, true); }
		}

		/// <summary>Auswahlbox 12.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B12 {
			get { return Ditem.B12; }
			set { Ditem.B12 = this.SetPropValue("B12", Ditem.B12, value, true); }
		}

		/// <summary>Auswahlbox 13.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B13 {
			get { return Ditem.B13; }
			set { Ditem.B13 = this.SetPropValue("B13", Ditem.B13, value, true); }
		}

		/// <summary>Auswahlbox 14.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B14 {
			get { return Ditem.B14; }
			set { Ditem.B14 = this.SetPropValue("B14", Ditem.B14, value, true); }
		}

		/// <summary>Auswahlbox 15.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string B15 {
			get { return Ditem.B15; }
			set { Ditem.B15 = this.SetPropValue("B15", Ditem.B15, value, true); }
		}

		/// <summary>Zahlenfeld 1.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z01 {
			// Z01 through Z15 are float? slots read with ReadFloatValue. Neither check method
			// restricts them.
			get { return Ditem.Z01; }
			set { Ditem.Z01 = this.SetPropValue("Z01", Ditem.Z01, value, true); }
		}

		/// <summary>Zahlenfeld 2.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z02 {
			get { return Ditem.Z02; }
			set { Ditem.Z02 = this.SetPropValue("Z02", Ditem.Z02, value, true); }
		}

		/// <summary>Zahlenfeld 3.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z03 {
			get { return Ditem.Z03; }
			set { Ditem.Z03 = this.SetPropValue("Z03", Ditem.Z03, value, true); }
		}

		/// <summary>Zahlenfeld 4.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z04 {
			get { return Ditem.Z04; }
			set { Ditem.Z04 = this.SetPropValue("Z04", Ditem.Z04, value, true); }
		}

		/// <summary>Zahlenfeld 5.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z05 {
			get { return Ditem.Z05; }
			set { Ditem.Z05 = this.SetPropValue("Z05", Ditem.Z05, value, true); }
		}

		/// <summary>Zahlenfeld 6.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z06 {
			get { return Ditem.Z06; }
			set { Ditem.Z06 = this.SetPropValue("Z06", Ditem.Z06, value, true); }
		}

		/// <summary>Zahlenfeld 7.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z07 {
			get { return Ditem.Z07; }
			set { Ditem.Z07 = this.SetPropValue("Z07", Ditem.Z07, value, true); }
		}

		/// <summary>Zahlenfeld 8.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z08 {
			get { return Ditem.Z08; }
			set { Ditem.Z08 = this.SetPropValue("Z08", Ditem.Z08, value, true); }
		}

		/// <summary>Zahlenfeld 9.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z09 {
			get { return Ditem.Z09; }
			set { Ditem.Z09 = this.SetPropValue("Z09", Ditem.Z09, value, true); }
		}

		/// <summary>Zahlenfeld 10.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z10 {
			get { return Ditem.Z10; }
			set { Ditem.Z10 = this.SetPropValue("Z10", Ditem.Z10, value, true); }
		}

		/// <summary>Zahlenfeld 11.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z11 {
			get { return Ditem.Z11; }
			set { Ditem.Z11 = this.SetPropValue("Z11", Ditem.Z11, value, true); }
		}

		/// <summary>Zahlenfeld 12.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z12 {
			get { return Ditem.Z12; }
			set { Ditem.Z12 = this.SetPropValue("Z12", Ditem.Z12, value, true); }
		}

		/// <summary>Zahlenfeld 13.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z13 {
			get { return Ditem.Z13; }
			set { Ditem.Z13 = this.SetPropValue("Z13", Ditem.Z13, value, true); }
		}

		/// <summary>Zahlenfeld 14.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z14 {
			get { return Ditem.Z14; }
			set { Ditem.Z14 = this.SetPropValue("Z14", Ditem.Z14, value, true); }
		}

		/// <summary>Zahlenfeld 15.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Z15 {
			get { return Ditem.Z15; }
			set { Ditem.Z15 = this.SetPropValue("Z15", Ditem.Z15, value, true); }
		}

		/// <summary>Freies Textfeld 10.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei10 {
			// Frei10 through Frei20 continue the Frei1–Frei9 text slots, each loaded from its own
			// FREIn column with no value check.
			get { return Ditem.Frei10; }
			set { Ditem.Frei10 = this.SetPropValue("Frei10", Ditem.Frei10, value, true); }
		}

		/// <summary>Freies Textfeld 11.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei11 {
			get { return Ditem.Frei11; }
			set { Ditem.Frei11 = this.SetPropValue("Frei11", Ditem.Frei11, value, true); }
		}

		/// <summary>Freies Textfeld 12.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei12 {
			get { return Ditem.Frei12; }
			set { Ditem.Frei12 = this.SetPropValue("Frei12", Ditem.Frei12, value, true); }
		}

		/// <summary>Freies Textfeld 13.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei13 {
			get { return Ditem.Frei13; }
			set { Ditem.Frei13 = this.SetPropValue("Frei13", Ditem.Frei13, value, true); }
		}

		/// <summary>Freies Textfeld 14.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei14 {
			get { return Ditem.Frei14; }
			set { Ditem.Frei14 = this.SetPropValue("Frei14", Ditem.Frei14, value, true); }
		}

		/// <summary>Freies Textfeld 15.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei15 {
			get { return Ditem.Frei15; }
			set { Ditem.Frei15 = this.SetPropValue("Frei15", Ditem.Frei15, value, true); }
		}

		/// <summary>Freies Textfeld 16.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei16 {
			get { return Ditem.Frei16; }
			set { Ditem.Frei16 = this.SetPropValue("Frei16", Ditem.Frei16, value, true); }
		}

		/// <summary>Freies Textfeld 17.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei17 {
			get { return Ditem.Frei17; }
			set { Ditem.Frei17 = this.SetPropValue("Frei17", Ditem.Frei17, value, true); }
		}

		/// <summary>Freies Textfeld 18.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei18 {
			get { return Ditem.Frei18; }
			set { Ditem.Frei18 = this.SetPropValue("Frei18", Ditem.Frei18, value, true); }
		}

		/// <summary>Freies Textfeld 19.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei19 {
			get { return Ditem.Frei19; }
			set { Ditem.Frei19 = this.SetPropValue("Frei19", Ditem.Frei19, value, true); }
		}

		/// <summary>Freies Textfeld 20.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Frei20 {
			get { return Ditem.Frei20; }
			set { Ditem.Frei20 = this.SetPropValue("Frei20", Ditem.Frei20, value, true); }
		}

		/// <summary>Freies Bezeichnungsfeld 1.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Bez1 {
			get { return Ditem.Bez1; }
			// Bez1 to Bez3 are plain text slots with no check, loaded from BEZ1 to BEZ3.
			set { Ditem.Bez1 = this.SetPropValue("Bez1", Ditem.Bez1, value, true); }
		}

		/// <summary>Freies Bezeichnungsfeld 2.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Bez2 {
			get { return Ditem.Bez2; }
			set { Ditem.Bez2 = this.SetPropValue("Bez2", Ditem.Bez2, value, true); }
		}

		/// <summary>Freies Bezeichnungsfeld 3.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Bez3 {
			get { return Ditem.Bez3; }
			set { Ditem.Bez3 = this.SetPropValue("Bez3", Ditem.Bez3, value, true); }
		}

		/// <summary>Statusid der letzten Aenderung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Aenderungid {
			get { return Ditem.Aenderungid; }
			set { Ditem.Aenderungid = this.SetPropValue("Aenderungid", Ditem.Aenderungid, value, true); }
		}
		
		/// <summary>Gibt den Abgasstutzeninnendurchmesser des Rundrohrs wieder. Wenn 0, dann der Kamin rechteckig (Ovalkamin).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Rrdurchmesser {
		  get { return Ditem.Rrdurchmesser; }
		  // No code in this class treats 0 specially. A 0 is stored and checked like any other
		  // float.
		  set { Ditem.Rrdurchmesser = this.SetPropValue("Rrdurchmesser", Ditem.Rrdurchmesser, value, true); }
		}
		
		/// <summary>Gibt die Gesamtlänge des PP-Rohres an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Rrlaenge {
		  get { return Ditem.Rrlaenge; }
		  set { Ditem.Rrlaenge = this.SetPropValue("Rrlaenge", Ditem.Rrlaenge, value, true); }
		}

		/// <summary>Gibt die Feuchteempfindlichkeit der Verbrennungsluftleitung an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vbfeuchteempf {
			get { return Ditem.Vbfeuchteempf; }
			set { Ditem.Vbfeuchteempf = this.SetPropValue("Vbfeuchteempf", Ditem.Vbfeuchteempf, value, true); }
		}

		/// <summary>Gibt die Druckklasse der Verbrennungsluftleitung an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vbdruckklasse {
			get { return Ditem.Vbdruckklasse; }
			set { Ditem.Vbdruckklasse = this.SetPropValue("Vbdruckklasse", Ditem.Vbdruckklasse, value, true); }
		}

		/// <summary>Gibt den Tankbehaelterbaustoff an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string T_baustoff {
			get { return Ditem.T_baustoff; }
			set { Ditem.T_baustoff = this.SetPropValue("T_baustoff", Ditem.T_baustoff, value, true); }
		}

		/// <summary>Gibt die Bezeichnung des Absprerreinrichtungswertes an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Aw_bezeichnung {
		  get { return Ditem.Aw_bezeichnung; }
		  set { Ditem.Aw_bezeichnung = this.SetPropValue("Aw_bezeichnung", Ditem.Aw_bezeichnung, value, true); }
		}

		/// <summary>Gibt den Baustoff der Absperreinrichtung an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Aw_baustoff {
		  get { return Ditem.Aw_baustoff; }
		  set { Ditem.Aw_baustoff = this.SetPropValue("Aw_baustoff", Ditem.Aw_baustoff, value, true); }
		}

		/// <summary>Gibt die Größe der Einrichtung an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Aw_groesse {
		  get { return Ditem.Aw_groesse; }
		  // A float? size with no range check in this class.
		  set { Ditem.Aw_groesse = this.SetPropValue("Aw_groesse", Ditem.Aw_groesse, value, true); }
		}

		/// <summary>Gibt die Bezeichnung des Lufttopfes an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Lt_bezeichnung {
		  get { return Ditem.Lt_bezeichnung; }
		  set { Ditem.Lt_bezeichnung = this.SetPropValue("Lt_bezeichnung", Ditem.Lt_bezeichnung, value, true); }
		}

		/// <summary>Gibt den Baustoff des Lufttopfes an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Lt_baustoff {
		  get { return Ditem.Lt_baustoff; }
		  set { Ditem.Lt_baustoff = this.SetPropValue("Lt_baustoff", Ditem.Lt_baustoff, value, true); }
		}

		/// <summary>Gibt die Bezeichnung des Flammenüberwachungsgerätes an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Fd_bezeichnung {
		  get { return Ditem.Fd_bezeichnung; }
		  set { Ditem.Fd_bezeichnung = this.SetPropValue("Fd_bezeichnung", Ditem.Fd_bezeichnung, value, true); }
		}

		/// <summary>Gibt den Fabrikationsnamen an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Fd_fabrikat {
		  get { return Ditem.Fd_fabrikat; }
		  set { Ditem.Fd_fabrikat = this.SetPropValue("Fd_fabrikat", Ditem.Fd_fabrikat, value, true); }
		}

		/// <summary>Gibt den Status der Anlage wieder. In Bearbeitung, Aktiv oder Inaktiv.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Anlagenstatus {
		  get { return Ditem.Anlagenstatus; }
		  // Although the summary lists states, no check restricts Anlagenstatus, so any text
		  // reaches only the base checks.
		  set { Ditem.Anlagenstatus = this.SetPropValue("Anlagenstatus", Ditem.Anlagenstatus, value, true); }
		}

		/// <summary>Gibt die interne Nummer wieder. Diese wird beim Export in den AGWR importiert.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Anlnr {
			get { return Ditem.Anlnr; }
			// VerwendeteAnlagenNummer prefers this value: any non-null Anlnr is returned there
			// instead of Anlagennummer.
			set { Ditem.Anlnr = this.SetPropValue("Anlnr", Ditem.Anlnr, value, true); }
		}

		/// <summary>Gibt das Datum der Datenübermittlung auf die HDB-Box an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public DateTime? Hdbdatum {
			get { return Ditem.Hdbdatum; }
			// Hdbdatum is the fourth date column for which InternalCheckValue demands a year of
			// 1940 or later.
			set { Ditem.Hdbdatum = this.SetPropValue("Hdbdatum", Ditem.Hdbdatum, value, true); }
		}

		/// <summary>Gibt den mittleren Abweichungsstatus wieder, der von der HDB-Box an das VTO retourniert wird. Wird anhand prozentueller Grenzwerte zugewiesen. Grenzwert 1 = "10.0", Grenzwert 2 = "15.0"</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Hdbstatus {
			get { return Ditem.Hdbstatus; }
			// The status is stored as text. The percentage thresholds named in the summary are not
			// applied anywhere in this class.
			set { Ditem.Hdbstatus = this.SetPropValue("Hdbstatus", Ditem.Hdbstatus, value, true); }
		}

		/// <summary>Gibt den HDB-Fehlerstatus wieder. Bspw. Die Box wird nach mehr als 4 Wochen an die zentrale HDB Adresse retourniert.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Hdberrmess {
			get { return Ditem.Hdberrmess; }
			set { Ditem.Hdberrmess = this.SetPropValue("Hdberrmess", Ditem.Hdberrmess, value, true); }
		}

		/// <summary>Gibt die Rohrlänge waagrecht an. Wird bei der Berechnung einer im Saelen geführten Verbrennungsluftleitung zur Berechnung des Rohres im Freien verwendet.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Vb_rohrlaengewaagrecht {
			get { return Ditem.Vb_rohrlaengewaagrecht; }
			set { Ditem.Vb_rohrlaengewaagrecht = this.SetPropValue("Vb_rohrlaengewaagrecht", Ditem.Vb_rohrlaengewaagrecht, value, true); }
		}

		/// <summary>Gibt an, ob die Verbrennungsluftleitung über den Raumluftverbund (RLA) oder über die Frischluftzufuhr (FLA) geführt wird. Bei Anlagen mit geschlossener Brennkammer und mechanischer Be- und Entlüftung gibt es zusätzlich den Raumluftungsverbund (RLUA).</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Verbrennungsluft {
			get { return Ditem.Verbrennungsluft; }
			// This column has no value check of its own. The RLA/RLUA/FLA list in IsValidValue is
			// attached to Luftverbund, not to this property.
			set { Ditem.Verbrennungsluft = this.SetPropValue("Verbrennungsluft", Ditem.Verbrennungsluft, value, true); }
		}

		/// <summary>Stammpareid der Partei, die für die Kesselinformation hinterlegt wurde.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Kesaherstellerid {
			get { return Ditem.Kesaherstellerid; }
			set { Ditem.Kesaherstellerid = this.SetPropValue("Kesaherstellerid", Ditem.Kesaherstellerid, value, true); }
		}

		/// <summary>Kesaid des betroffen Kesselelements.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Kesatypid {
			get { return Ditem.Kesatypid; }
			set { Ditem.Kesatypid = this.SetPropValue("Kesatypid", Ditem.Kesatypid, value, true); }
		}

		/// <summary>Wird für den WP-Import aus dem AG-WR verwendet.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Stockwerk {
			get { return Ditem.Stockwerk; }
			set { Ditem.Stockwerk = this.SetPropValue("Stockwerk", Ditem.Stockwerk, value, true); }
		}

		/// <summary>Zuordnung ob die FW konventionell oder mit WP versehen ist. (K, W, Kw (Kombiniert mit konvetionell und WP))</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Hdbbetrieb {
			get { return Ditem.Hdbbetrieb; }
			set { Ditem.Hdbbetrieb = this.SetPropValue("Hdbbetrieb", Ditem.Hdbbetrieb, value, true); }
		}

		/// <summary>Gibt den Gueltigkeitszeitraum an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Gwz1 {
			get { return Ditem.Gwz1; }
			// Gwz1 to Gwz3 are separate int? values. Nothing here relates them to each other or
			// checks their range.
			set { Ditem.Gwz1 = this.SetPropValue("Gwz1", Ditem.Gwz1, value, true); }
		}

		/// <summary>Gibt den Gueltigkeitszeitraum an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Gwz2 {
			get { return Ditem.Gwz2; }
			set { Ditem.Gwz2 = this.SetPropValue("Gwz2", Ditem.Gwz2, value, true); }
		}

		/// <summary>Gibt den Gueltigkeitszeitraum an.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Gwz3 {
			get { return Ditem.Gwz3; }
			set { Ditem.Gwz3 = this.SetPropValue("Gwz3", Ditem.Gwz3, value, true); }
		}

		/// <summary>Gibt den Objekttyp wieder. (0=unbebautes Grundstueck, 1=Gebaeude/Gebaeudeteil, 2=Stellplatz/Garage, 3=Wohnung/Wohnungseigentum, 5=Baurecht, 6=Gesamtgebaeude/ profile, 7=Behelfsheim, 11=Baulicheseigentum am Grundstueck, 20=offenes Mietrecht, 21=Geschaeftsraum, 23=Investition/Bestandobjekt, 24=Nutzflaeche, 25=Gemeinetzelles, 26=Konvetionelle Wasserzentralheizung/Dampznentralelemente)</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public short? Objektkz {
			get { return Ditem.Objektkz; }
			// Stored as short? with no check against the codes listed in the summary, so any short
			// value is accepted here.
			set { Ditem.Objektkz = this.SetPropValue("Objektkz", Ditem.Objektkz, value, true); }
		}

		/// <summary>Gibt die Eigentuemerparteiid an, welche am AGWR hinterlegt wurde.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Eigentuemerid {
			get { return Ditem.Eigentuemerid; }
			set { Ditem.Eigentuemerid = this.SetPropValue("Eigentuemerid", Ditem.Eigentuemerid, value, true); }
		}

		/// <summary>Gibt die laufende Nummer auf der WP an. (Gesamtnummer)</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Agwrlfdnr {
			get { return Ditem.Agwrlfdnr; }
			set { Ditem.Agwrlfdnr = this.SetPropValue("Agwrlfdnr", Ditem.Agwrlfdnr, value, true); }
		}

		/// <summary>Gibt die Tuernummer wieder</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Agwrtuer {
			get { return Ditem.Agwrtuer; }
			set { Ditem.Agwrtuer = this.SetPropValue("Agwrtuer", Ditem.Agwrtuer, value, true); }
		}

		/// <summary>Gibt die Nummer der Wohnung wieder, zu dem das Feuerstaettenelement gehoert. Entweder Name der Wohnung oder Firmenname der Wohnung</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Agwrtop {
			get { return Ditem.Agwrtop; }
			set { Ditem.Agwrtop = this.SetPropValue("Agwrtop", Ditem.Agwrtop, value, true); }
		}

		/// <summary>Gibt an in welchem Stockwerk das Feuerstaettenelement liegt. Alle Kommazeichen sind zu vermeiden! anstatt -1,25 hier -125</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Agwrstock {
			get { return Ditem.Agwrstock; }
			// A text column. Nothing in this class removes or rejects commas, so a caller must
			// apply the format the summary describes.
			set { Ditem.Agwrstock = this.SetPropValue("Agwrstock", Ditem.Agwrstock, value, true); }
		}

		/// <summary>Gibt die Lage bzw den Raum im Stockwerk wieder.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Agwrlage {
			get { return Ditem.Agwrlage; }
			set { Ditem.Agwrlage = this.SetPropValue("Agwrlage", Ditem.Agwrlage, value, true); }
		}

		/// <summary>Im AGWR hinterlegte Nutzungsart des Objektes.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Agwrnutzungsart {
			get { return Ditem.Agwrnutzungsart; }
			set { Ditem.Agwrnutzungsart = this.SetPropValue("Agwrnutzungsart", Ditem.Agwrnutzungsart, value, true); }
		}

		/// <summary>Nutzflaeche.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public float? Agwrnutzflaeche {
			get { return Ditem.Agwrnutzflaeche; }
			set { Ditem.Agwrnutzflaeche = this.SetPropValue("Agwrnutzflaeche", Ditem.Agwrnutzflaeche, value, true); }
		}

		/// <summary>RecId vom Stockwerk.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public int? Stockwerkid {
			get { return Ditem.Stockwerkid; }
			set { Ditem.Stockwerkid = this.SetPropValue("Stockwerkid", Ditem.Stockwerkid, value, true); }
		}

		/// <summary>Die GUID der Feuerstätte</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Guid {
			get { return Ditem.Guid; }
			// Stored as a plain string. This class neither generates a GUID nor checks the format.
			set { Ditem.Guid = this.SetPropValue("Guid", Ditem.Guid, value, true); }
		}

		/// <summary>Die GUID der zugehörigen Verbrennungsluftleitung.</summary>
		/// <retarks>Default-DB-Wert: null</retarks>
		public string Vbguid {
			get { return Ditem.Vbguid; }
			set { Ditem.Vbguid = this.SetPropValue("Vbguid", Ditem.Vbguid, value, true); }
		}

		/// <summary>
		/// Copies one reader column into the data item. The key from CheckPrefix(propName) is
		/// compared against upper-case column names, and each match assigns straight to Ditem and
		/// returns true, so loading bypasses SetPropValue and both value checks. Names with no case
		/// go to base.LoadProperty, whose result is returned.
		/// </summary>
		public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
		{
			// The case labels are upper case, so a column only matches when CheckPrefix yields
			// exactly that text. Any other spelling falls to the default branch.
			switch(CheckPrefix(propName)) {
				case "OBJEKT":
					// Text columns use ReadStringValue, and every read uses the index passed in
					// rather than the column name.
					Ditem.Objekt = reader.ReadStringValue(index);
					return true;
				case "BEZEICHNUNG":
					Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;
				case "INSTALLATIONSFIRMA":
					// Int columns use ReadIntValue to fill the int? properties.
					Ditem.Installationsfirma = reader.ReadIntValue(index);
					return true;
				case "TYPBEZEICHNUNG":
					Ditem.Typbezeichnung = reader.ReadStringValue(index);
					return true;
				case "RAUCHFANG":
					Ditem.Rauchfang = reader.ReadStringValue(index);
					return true;
				case "PARTEIID":
					Ditem.Parteiid = reader.ReadIntValue(index);
					return true;
				case "BETRIEB":
					// Short columns such as Betrieb use ReadShortValue, which matches the short?
					// property type.
					Ditem.Betrieb = reader.ReadShortValue(index);
					return true;
				case "NOTIZ":
					Ditem.Notiz = reader.ReadStringValue(index);
					return true;
				case "W_BAUJAHR":
					Ditem.W_baujahr = reader.ReadShortValue(index);
					return true;
				case "RUECKBRANDSICH":
					Ditem.Rueckbrandsich = reader.ReadStringValue(index);
					return true;
				case "WASSERGEHALT":
					// Float columns use ReadFloatValue for their float? properties.
					Ditem.Wassergehalt = reader.ReadFloatValue(index);
					return true;
				case "LUFTQUERSCHNITT":
					Ditem.Luftquerschnitt = reader.ReadFloatValue(index);
					return true;
				case "GERAETETYP":
					Ditem.Geraetetyp = reader.ReadStringValue(index);
					return true;
				case "V_BAUJAHR":
					Ditem.V_baujahr = reader.ReadShortValue(index);
					return true;
				case "V_DURCHSATZ":
					Ditem.V_durchsatz = reader.ReadFloatValue(index);
					return true;
				case "T_NUMMER":
					Ditem.T_nummer = reader.ReadStringValue(index);
					return true;
				case "T_BAUJAHR":
					Ditem.T_baujahr = reader.ReadShortValue(index);
					return true;
				case "T_GEFAESSE":
					Ditem.T_gefaesse = reader.ReadShortValue(index);
					return true;
				case "T_VOLUMEN":
					Ditem.T_volumen = reader.ReadFloatValue(index);
					return true;
				case "T_TEMPWAECHTER":
					Ditem.T_tempwaechter = reader.ReadStringValue(index);
					return true;
				case "T_TAGESBEHAELTER":
					Ditem.T_tagesbehaelter = reader.ReadStringValue(index);
					return true;
				case "VB_INNENLICHTE":
					Ditem.Vb_innenlichte = reader.ReadFloatValue(index);
					return true;
				case "VB_ROHRGESAMT":
					Ditem.Vb_rohrgesamt = reader.ReadFloatValue(index);
					return true;
				case "VB_ANSCHLUSSHOEHE":
					Ditem.Vb_anschlusshoehe = reader.ReadFloatValue(index);
					return true;
				case "VB_BOGEN":
					Ditem.Vb_bogen = reader.ReadStringValue(index);
					return true;
				case "T_BEHAELTERART":
					Ditem.T_behaelterart = reader.ReadStringValue(index);
					return true;
				case "T_LAGERUNG":
					Ditem.T_lagerung = reader.ReadStringValue(index);
					return true;
				case "RAUCHGASUEBERW":
					Ditem.Rauchgasueberw = reader.ReadStringValue(index);
					return true;
				case "W_LAGE":
					Ditem.W_lage = reader.ReadStringValue(index);
					return true;
				case "BESCHICKUNG":
					Ditem.Beschickung = reader.ReadStringValue(index);
					return true;
				case "LUFTZUFUHR":
					Ditem.Luftzufuhr = reader.ReadStringValue(index);
					return true;
				case "WARMWASSER":
					Ditem.Warmwasser = reader.ReadStringValue(index);
					return true;
				case "HEIZUNG":
					Ditem.Heizung = reader.ReadStringValue(index);
					return true;
				case "VB_WAERMEDAEMMUNG":
					Ditem.Vb_waermedaemmung = reader.ReadStringValue(index);
					return true;
				case "VB_PRUEFOEFFNUNG":
					Ditem.Vb_pruefoeffnung = reader.ReadStringValue(index);
					return true;
				case "VB_WAERMEERF":
					Ditem.Vb_waermeerf = reader.ReadStringValue(index);
					return true;
				case "VB_PRUEFERF":
					Ditem.Vb_prueferf = reader.ReadStringValue(index);
					return true;
				case "ABSPERR":
					Ditem.Absperr = reader.ReadStringValue(index);
					return true;
				case "V_TYPE":
					Ditem.V_type = reader.ReadStringValue(index);
					return true;
				case "W_TYPE":
					Ditem.W_type = reader.ReadStringValue(index);
					return true;
				case "W_BAUART":
					Ditem.W_bauart = reader.ReadStringValue(index);
					return true;
				case "NENNLEISTUNG_MIN":
					Ditem.Nennleistung_min = reader.ReadFloatValue(index);
					return true;
				case "NENNLEISTUNG_MAX":
					Ditem.Nennleistung_max = reader.ReadFloatValue(index);
					return true;
				case "NENNBELASTUNG_MIN":
					Ditem.Nennbelastung_min = reader.ReadFloatValue(index);
					return true;
				case "NENNBELASTUNG_MAX":
					Ditem.Nennbelastung_max = reader.ReadFloatValue(index);
					return true;
				case "DIMENSIONIERUNG":
					Ditem.Dimensionierung = reader.ReadStringValue(index);
					return true;
				case "AUFSTELLUNG":
					Ditem.Aufstellung = reader.ReadStringValue(index);
					return true;
				case "LASTAUSGLEICH":
					Ditem.Lastausgleich = reader.ReadStringValue(index);
					return true;
				case "V_DUESENGROESSE":
					Ditem.V_duesengroesse = reader.ReadFloatValue(index);
					return true;
				case "V_DUESENWINKEL":
					Ditem.V_duesenwinkel = reader.ReadFloatValue(index);
					return true;
				case "WAERMEDAEMMUNG":
					Ditem.Waermedaemmung = reader.ReadStringValue(index);
					return true;
				case "WAERMESANIERT":
					Ditem.Waermesaniert = reader.ReadStringValue(index);
					return true;
				case "REGELUNG_AUTO":
					Ditem.Regelung_auto = reader.ReadStringValue(index);
					return true;
				case "KONDENSATABLAUF":
					Ditem.Kondensatablauf = reader.ReadStringValue(index);
					return true;
				case "REGELUNG_MAN":
					Ditem.Regelung_man = reader.ReadStringValue(index);
					return true;
				case "TEMPERATURGEFUEHRT":
					Ditem.Temperaturgefuehrt = reader.ReadStringValue(index);
					return true;
				case "SOMMERWASSER":
					Ditem.Sommerwasser = reader.ReadStringValue(index);
					return true;
				case "PRUEFBAR":
					// Bool columns are read with ReadBoolValue into the non-nullable bool
					// properties.
					Ditem.Pruefbar = reader.ReadBoolValue(index);
					return true;
				case "PRUEFPFLICHT":
					Ditem.Pruefpflicht = reader.ReadBoolValue(index);
					return true;
				case "BESCHICKUNGSART":
					Ditem.Beschickungsart = reader.ReadStringValue(index);
					return true;
				case "ABZUG":
					Ditem.Abzug = reader.ReadStringValue(index);
					return true;
				case "LUFTVERBUND":
					Ditem.Luftverbund = reader.ReadStringValue(index);
					return true;
				case "VB_EINBAUTEN":
					Ditem.Vb_einbauten = reader.ReadStringValue(index);
					return true;
				case "RAUMGROESSE":
					Ditem.Raumgroesse = reader.ReadFloatValue(index);
					return true;
				case "LETZTEPRUEFUNG":
					// Date columns use TryGetDateTime, which fills the DateTime? properties. The
					// 1940 lower bound of InternalCheckValue is not applied while loading.
					Ditem.Letztepruefung = reader.TryGetDateTime(index);
					return true;
				case "NAECHSTEPRUEFUNG":
					Ditem.Naechstepruefung = reader.TryGetDateTime(index);
					return true;
				case "BRENNSTOFF":
					Ditem.Brennstoff = reader.ReadStringValue(index);
					return true;
				case "KESSELART":
					Ditem.Kesselart = reader.ReadStringValue(index);
					return true;
				case "BRENNERART":
					Ditem.Brennerart = reader.ReadStringValue(index);
					return true;
				case "FREI1":
					Ditem.Frei1 = reader.ReadStringValue(index);
					return true;
				case "FREI2":
					Ditem.Frei2 = reader.ReadStringValue(index);
					return true;
				case "FREI3":
					Ditem.Frei3 = reader.ReadStringValue(index);
					return true;
				case "FREI4":
					Ditem.Frei4 = reader.ReadStringValue(index);
					return true;
				case "FREI5":
					Ditem.Frei5 = reader.ReadStringValue(index);
					return true;
				case "FREI6":
					Ditem.Frei6 = reader.ReadStringValue(index);
					return true;
				case "FREI7":
					Ditem.Frei7 = reader.ReadStringValue(index);
					return true;
				case "FREI8":
					Ditem.Frei8 = reader.ReadStringValue(index);
					return true;
				case "FREI9":
					Ditem.Frei9 = reader.ReadStringValue(index);
					return true;
				case "ANLAGENNUMMER":
					Ditem.Anlagennummer = reader.ReadStringValue(index);
					return true;
				case "PRUEFINTERVALL":
					Ditem.Pruefintervall = reader.ReadShortValue(index);
					return true;
				case "DUESENFABR":
					Ditem.Duesenfabr = reader.ReadStringValue(index);
					return true;
				case "EIGENPRUEFUNG":
					// Loading replaces the false value set by the constructor.
					Ditem.Eigenpruefung = reader.ReadBoolValue(index);
					return true;
				case "STRAHLUNG":
					Ditem.Strahlung = reader.ReadFloatValue(index);
					return true;
				case "V_DUESE":
					Ditem.V_duese = reader.ReadStringValue(index);
					return true;
				case "VB_ABGASSTUTZEN":
					Ditem.Vb_abgasstutzen = reader.ReadFloatValue(index);
					return true;
				case "VB_BAUART":
					Ditem.Vb_bauart = reader.ReadStringValue(index);
					return true;
				case "VB_TYPE":
					Ditem.Vb_type = reader.ReadStringValue(index);
					return true;
				case "VB_BAUSTOFF":
					Ditem.Vb_baustoff = reader.ReadStringValue(index);
					return true;
				case "BASISDATUM":
					Ditem.Basisdatum = reader.TryGetDateTime(index);
					return true;
				case "KOORDINATEN1":
					Ditem.Koordinaten1 = reader.ReadShortValue(index);
					return true;
				case "KOORDINATEN2":
					Ditem.Koordinaten2 = reader.ReadShortValue(index);
					return true;
				case "KOORDINATEN3":
					Ditem.Koordinaten3 = reader.ReadShortValue(index);
					return true;
				case "MESSUNGPERIODISCH":
					Ditem.Messungperiodisch = reader.ReadStringValue(index);
					return true;
				case "TERMINID":
					Ditem.Terminid = reader.ReadIntValue(index);
					return true;
				case "KESSELHERSTELLER":
					Ditem.Kesselhersteller = reader.ReadStringValue(index);
					return true;
				case "BRENNERHERSTELLER":
					Ditem.Brennerhersteller = reader.ReadStringValue(index);
					return true;
				case "VBFIXVERLEGT":
					Ditem.Vbfixverlegt = reader.ReadBoolValue(index);
					return true;
				case "SORTFEUER":
					// Sortfeuer has no setter, so this case is the only place its value is
					// assigned.
					Ditem.Sortfeuer = reader.ReadStringValue(index);
					return true;
				case "ALTANLAGE":
					Ditem.Altanlage = reader.ReadBoolValue(index);
					return true;
				case "LASTCHANGEID":
					Ditem.Lastchangeid = reader.ReadIntValue(index);
					return true;
				case "STRINGFELD":
					Ditem.Stringfeld = reader.ReadStringValue(index);
					return true;
				case "OLDID":
					Ditem.Oldid = reader.ReadIntValue(index);
					return true;
				case "BRENNSTOFFART":
					Ditem.Brennstoffart = reader.ReadStringValue(index);
					return true;
				case "BRENNSTOFFTYP":
					Ditem.Brennstofftyp = reader.ReadStringValue(index);
					return true;
				case "BRENNERTYP":
					Ditem.Brennertyp = reader.ReadStringValue(index);
					return true;
				case "CEZEICHEN":
					Ditem.Cezeichen = reader.ReadStringValue(index);
					return true;
				case "HERSTELLERNR":
					Ditem.Herstellernr = reader.ReadStringValue(index);
					return true;
				case "BRENNWERT":
					// Brennwert is read-only on the entity and receives its value only here.
					Ditem.Brennwert = reader.ReadStringValue(index);
					return true;
				case "AGGREGATSZUSTAND":
					// Aggregatszustand likewise gets its value only from this case.
					Ditem.Aggregatszustand = reader.ReadStringValue(index);
					return true;
				case "PRUEFERNAME":
					Ditem.Pruefername = reader.ReadStringValue(index);
					return true;
				case "FAV":
					Ditem.Fav = reader.ReadStringValue(index);
					return true;
				case "B01":
					Ditem.B01 = reader.ReadStringValue(index);
					return true;
				case "B02":
					Ditem.B02 = reader.ReadStringValue(index);
					return true;
				case "B03":
					Ditem.B03 = reader.ReadStringValue(index);
					return true;
				case "B04":
					Ditem.B04 = reader.ReadStringValue(index);
					return true;
				case "B05":
					Ditem.B05 = reader.ReadStringValue(index);
					return true;
				case "B06":
					Ditem.B06 = reader.ReadStringValue(index);
					return true;
				case "B07":
					Ditem.B07 = reader.ReadStringValue(index);
					return true;
				case "B08":
					Ditem.B08 = reader.ReadStringValue(index);
					return true;
				case "B09":
					Ditem.B09 = reader.ReadStringValue(index);
					return true;
				case "B10":
					Ditem.B10 = reader.ReadStringValue(index);
					return true;
				case "B11":
					Ditem.B11 = reader.ReadStringValue(index);
					return true;
				case "B12":
					Ditem.B12 = reader.ReadStringValue(index);
					return true;
				case "B13":
					Ditem.B13 = reader.ReadStringValue(index);
					return true;
				case "B14":
					Ditem.B14 = reader.ReadStringValue(index);
					return true;
				case "B15":
					Ditem.B15 = reader.ReadStringValue(index);
					return true;
				case "Z01":
					Ditem.Z01 = reader.ReadFloatValue(index);
					return true;
				case "Z02":
					Ditem.Z02 = reader.ReadFloatValue(index);
					return true;
				case "Z03":
					Ditem.Z03 = reader.ReadFloatValue(index);
					return true;
				case "Z04":
					Ditem.Z04 = reader.ReadFloatValue(index);
					return true;
				case "Z05":
					Ditem.Z05 = reader.ReadFloatValue(index);
					return true;
				case "Z06":
					Ditem.Z06 = reader.ReadFloatValue(index);
					return true;
				case "Z07":
					Ditem.Z07 = reader.ReadFloatValue(index);
					return true;
				case "Z08":
					Ditem.Z08 = reader.ReadFloatValue(index);
					return true;
				case "Z09":
					Ditem.Z09 = reader.ReadFloatValue(index);
					return true;
				case "Z10":
					Ditem.Z10 = reader.ReadFloatValue(index);
					return true;
				case "Z11":
					Ditem.Z11 = reader.ReadFloatValue(index);
					return true;
				case "Z12":
					Ditem.Z12 = reader.ReadFloatValue(index);
					return true;
				case "Z13":
					Ditem.Z13 = reader.ReadFloatValue(index);
					return true;
				case "Z14":
					Ditem.Z14 = reader.ReadFloatValue(index);
					return true;
				case "Z15":
					Ditem.Z15 = reader.ReadFloatValue(index);
					return true;
				case "FREI10":
					Ditem.Frei10 = reader.ReadStringValue(index);
					return true;
				case "FREI11":
					Ditem.Frei11 = reader.ReadStringValue(index);
					return true;
				case "FREI12":
					Ditem.Frei12 = reader.ReadStringValue(index);
					return true;
				case "FREI13":
					Ditem.Frei13 = reader.ReadStringValue(index);
					return true;
				case "FREI14":
					Ditem.Frei14 = reader.ReadStringValue(index);
					return true;
				case "FREI15":
					Ditem.Frei15 = reader.ReadStringValue(index);
					return true;
				case "FREI16":
					Ditem.Frei16 = reader.ReadStringValue(index);
					return true;
				case "FREI17":
					Ditem.Frei17 = reader.ReadStringValue(index);
					return true;
				case "FREI18":
					Ditem.Frei18 = reader.ReadStringValue(index);
					return true;
				case "FREI19":
					Ditem.Frei19 = reader.ReadStringValue(index);
					return true;
				case "FREI20":
					Ditem.Frei20 = reader.ReadStringValue(index);
					return true;
				case "BEZ1":
					Ditem.Bez1 = reader.ReadStringValue(index);
					return true;
				case "BEZ2":
					Ditem.Bez2 = reader.ReadStringValue(index);
					return true;
				case "BEZ3":
					Ditem.Bez3 = reader.ReadStringValue(index);
					return true;
				case "AENDERUNGID":
					// Aenderungid is loaded like the other int columns, with no link to
					// Lastchangeid.
					Ditem.Aenderungid = reader.ReadIntValue(index);
					return true;
				case "RRDURCHMESSER":
					Ditem.Rrdurchmesser = reader.ReadFloatValue(index);
					return true;
				case "RRLAENGE":
					Ditem.Rrlaenge = reader.ReadFloatValue(index);
					return true;
				case "VBFEUCHTEEMPF":
					Ditem.Vbfeuchteempf = reader.ReadStringValue(index);
					return true;
				case "VBDRUCKKLASSE":
					Ditem.Vbdruckklasse = reader.ReadStringValue(index);
					return true;
				case "T_BAUSTOFF":
					Ditem.T_baustoff = reader.ReadStringValue(index);
					return true;
				case "AW_BEZEICHNUNG":
					Ditem.Aw_bezeichnung = reader.ReadStringValue(index);
					return true;
				case "AW_BAUSTOFF":
					Ditem.Aw_baustoff = reader.ReadStringValue(index);
					return true;
				case "AW_GROESSE":
					Ditem.Aw_groesse = reader.ReadFloatValue(index);
					return true;
				case "LT_BEZEICHNUNG":
					Ditem.Lt_bezeichnung = reader.ReadStringValue(index);
					return true;
				case "LT_BAUSTOFF":
					Ditem.Lt_baustoff = reader.ReadStringValue(index);
					return true;
				case "FD_BEZEICHNUNG":
					Ditem.Fd_bezeichnung = reader.ReadStringValue(index);
					return true;
				case "FD_FABRIKAT":
					Ditem.Fd_fabrikat = reader.ReadStringValue(index);
					return true;
				case "ANLAGENSTATUS":
					Ditem.Anlagenstatus = reader.ReadStringValue(index);
					return true;
				case "ANLNR":
					// ANLNR and ANLAGENNUMMER load into separate properties, which
					// VerwendeteAnlagenNummer later combines.
					Ditem.Anlnr =reader.ReadStringValue(index);
					return true;
				case "HDBDATUM":
					// The fourth date column, read with TryGetDateTime like LETZTEPRUEFUNG.
					Ditem.Hdbdatum = reader.TryGetDateTime(index);
					return true;
				case "HDBSTATUS":
					Ditem.Hdbstatus = reader.ReadStringValue(index);
					return true;
				case "HDBERRMESS":
					Ditem.Hdberrmess = reader.ReadStringValue(index);
					return true;
				case "VB_ROHRLAENGEWAAGRECHT":
					Ditem.Vb_rohrlaengewaagrecht = reader.ReadFloatValue(index);
					return true;
				case "VERBRENNUNGSLUFT":
					Ditem.Verbrennungsluft = reader.ReadStringValue(index);
					return true;
				case "KESAHERSTELLERID":
					Ditem.Kesaherstellerid = reader.ReadIntValue(index);
					return true;
				case "KESATYPID":
					Ditem.Kesatypid = reader.ReadIntValue(index);
					return true;
				case "STOCKWERK":
					Ditem.Stockwerk = reader.ReadShortValue(index);
					return true;
				case "HDBBETRIEB":
					Ditem.Hdbbetrieb = reader.ReadStringValue(index);
					return true;
				case "GWZ1":
					Ditem.Gwz1 = reader.ReadIntValue(index);
					return true;
				case "GWZ2":
					Ditem.Gwz2 = reader.ReadIntValue(index);
					return true;
				case "GWZ3":
					Ditem.Gwz3 = reader.ReadIntValue(index);
					return true;
				case "OBJEKTKZ":
					Ditem.Objektkz = reader.ReadShortValue(index);
					return true;
				case "EIGENTUEMERID":
					Ditem.Eigentuemerid = reader.ReadIntValue(index);
					return true;
				case "AGWRLFDNR":
					Ditem.Agwrlfdnr = reader.ReadStringValue(index);
					return true;
				case "AGWRTUER":
					Ditem.Agwrtuer = reader.ReadStringValue(index);
					return true;
				case "AGWRTOP":
					Ditem.Agwrtop = reader.ReadStringValue(index);
					return true;
				case "AGWRSTOCK":
					Ditem.Agwrstock = reader.ReadStringValue(index);
					return true;
				case "AGWRLAGE":
					Ditem.Agwrlage = reader.ReadStringValue(index);
					return true;
				case "AGWRNUTZUNGSART":
					Ditem.Agwrnutzungsart = reader.ReadStringValue(index);
					return true;
				case "AGWRNUTZFLAECHE":
					Ditem.Agwrnutzflaeche = reader.ReadFloatValue(index);
					return true;
				case "STOCKWERKID":
					Ditem.Stockwerkid = reader.ReadIntValue(index);
					return true;
				case "GUID":
					// The GUID strings are loaded as text without parsing.
					Ditem.Guid = reader.ReadStringValue(index);
					return true;
				case "VBGUID":
					Ditem.Vbguid = reader.ReadStringValue(index);
					return true;
				default:
					// The default branch runs for any name not listed above, including the id
					// column if the base handles it.
					return base.LoadProperty(reader, propName, index);
			}
		}

		/// <summary>
		/// Checks one value against this entity's per-column rules and returns false instead of
		/// throwing. Null passes for every column. Flag-style text columns allow J, N or X, two
		/// fuel columns allow fixed letter sets, and date columns need a year of at least 1940.
		/// Every other name defers to the base check.
		/// </summary>
		protected override bool InternalCheckValue(object value, string paramName)
		{
			// The try block covers the whole method, so a failed date conversion, a null paramName
			// with a non-null value, or an exception from the base check all produce false.
			try {
				// Null is accepted before any name is looked at, so every nullable column can
				// always be cleared.
				if (value == null) return true;
				// ToUpper makes the name match case-insensitive, so "Heizung" and "HEIZUNG" both
				// reach the same case. It uses the current culture.
				switch (paramName.ToUpper()) {
					case "T_TEMPWAECHTER":
						// Equals here is the static object.Equals, so only a string equal to "J"
						// matches. The char 'J' or the string "j" does not.
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "T_TAGESBEHAELTER":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "WARMWASSER":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "HEIZUNG":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "VB_WAERMEDAEMMUNG":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "VB_PRUEFOEFFNUNG":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "VB_WAERMEERF":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "VB_PRUEFERF":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "ABSPERR":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "LASTAUSGLEICH":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "KONDENSATABLAUF":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "REGELUNG_MAN":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;						
						return false;					
					case "TEMPERATURGEFUEHRT":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "SOMMERWASSER":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "PRUEFBAR":
						// A boxed bool passes at once. Only non-bool values go on to the J/N/X
						// letter test.
						if (value is bool) return true;
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "PRUEFPFLICHT":
						if (value is bool) return true;
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "LETZTEPRUEFUNG":
						// Convert.ToDateTime accepts a DateTime or a parsable string. For example,
						// "15.03.1939" gives year 1939 and fails, while 1940-01-01 passes.
						// Unparsable input throws and ends in the catch returning false.
						DateTime letztepruefung = Convert.ToDateTime(value);
						if (letztepruefung.Year >= 1940) return true;
						return false;
					case "NAECHSTEPRUEFUNG":
						DateTime naechstepruefung = Convert.ToDateTime(value);
						if (naechstepruefung.Year >= 1940) return true;
						return false;
					case "BASISDATUM":
						DateTime basisdatum = Convert.ToDateTime(value);
						if (basisdatum.Year >= 1940) return true;
						return false;
					case "MESSUNGPERIODISCH":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "BRENNSTOFFART":
						if (Equals(value, "F")) return true;
						// The literal must match exactly, so "O" or "Oe" does not count as this
						// fuel letter.
						if (Equals(value, "Ö")) return true;
						if (Equals(value, "G")) return true;
						if (Equals(value, "?")) return true;
						if (Equals(value, "-")) return true;
						return false;
					case "BRENNERTYP":
						// Only the upper-case letters G, B and A are accepted for Brennertyp.
						if (Equals(value, "G")) return true;
						if (Equals(value, "B")) return true;
						if (Equals(value, "A")) return true;
						return false;
					case "FAV":
						if (Equals(value, "J")) return true;
						if (Equals(value, "N")) return true;
						if (Equals(value, "X")) return true;
						return false;
					case "HDBDATUM":
						// Hdbdatum gets the same year ≥ 1940 test as the other three date columns.
						DateTime hdbdatum = Convert.ToDateTime(value);
						if (hdbdatum.Year >= 1940) return true;
						return false;
					default:
						// Columns without a case here, including Luftverbund and the others that
						// IsValidValue handles, are passed to the base check.
						return base.InternalCheckValue(value, paramName);
				}
			} catch (Exception) {
				// The exception is discarded, so callers only see false and cannot tell a bad
				// value from a conversion failure.
				return false;
			}			
		}

		#region Implementation of IFeuerstaette
		/// <summary>
		/// Joins Bezeichnung, Kesselhersteller and V_type with single spaces. A null part becomes
		/// an empty string, so Bezeichnung "Kessel", Kesselhersteller null and V_type "X1" give
		/// "Kessel  X1", with two spaces.
		/// </summary>
		public string GetChangeInfo()
		{
			return Bezeichnung + " " + Kesselhersteller + " " + V_type;
		}
		#endregion

		#region Implementation Interface IStringfeldRecord
		/// <summary>
		/// Holds the handler for #-prefixed pseudo-fields and Stringfeld merges. It stays null
		/// until FieldHandler is first read.
		/// </summary>
		private StringFeldHandler fieldHandler;
		
		public StringFeldHandler FieldHandler
		{
			get 
			{
				// Created on first access and given this entity. The same instance is reused for
				// the entity's lifetime, so all pseudo-field reads and writes share it.
				if (fieldHandler == null) fieldHandler = new StringFeldHandler(this);
				return fieldHandler;
			}
		}
		#endregion

		#region Interne Implementationen
		/// <summary>
		/// Routes reads of names like #abc or "#abc" to FieldHandler.GetValue with the bare key,
		/// and sends all other names to the base lookup. paramName must not be null here, because
		/// StartsWith is called on it directly.
		/// </summary>
		protected override object InternalGetValue(string paramName, PropertyInfo propertyInfo) 
		{
			// The quoted form strips two leading and one trailing character. For example, "#abc"
			// in quotes is 6 characters, and Substring(2, 3) yields abc.
			if (paramName.StartsWith("\"#") && paramName.EndsWith("\"")) 
				return FieldHandler.GetValue(paramName.Substring(2, paramName.Length - 3));
			// The bare form drops only the leading #, so #abc also yields abc. This check comes
			// second, because the quoted form does not start with #.
			if (paramName.StartsWith("#")) return FieldHandler.GetValue(paramName.Substring(1));
			// Names without a # prefix go to the base implementation along with the given
			// PropertyInfo.
			return base.InternalGetValue(paramName, propertyInfo);
		}
		
		/// <summary>
		/// Writes a value by name. #-prefixed names become text entries in FieldHandler, the exact
		/// name Stringfeld is merged with its current content, and all other names are set by the
		/// base implementation.
		/// </summary>
		protected override void InternalSetValue(string paramName, PropertyInfo propInfo, object value)
		{
			// A null or empty name returns quietly without writing anything.
			if (string.IsNullOrEmpty(paramName)) return;
			if (paramName.StartsWith("\"#") && paramName.EndsWith("\"")) {
				// The value is stored as its ToString text, or as null. ToString uses the current
				// culture, so a float 3.5 becomes "3,5" under a German culture and "3.5" under an
				// English one.
				FieldHandler.SetValue(paramName.Substring(2, paramName.Length - 3), (value != null ? value.ToString() : null));
				return;
			} else if (paramName.StartsWith("#")) {
				// Same text conversion as the quoted form, with the key taken after the single #.
				FieldHandler.SetValue(paramName.Substring(1), (value != null ? value.ToString() : null));
				return;
			} else if (paramName == "Stringfeld") {
				// Only the exact case-sensitive name Stringfeld takes this branch. The current
				// value and the new value are combined by MergeValue, and the result is handed to
				// the base setter instead of the raw value.
				base.InternalSetValue(paramName, propInfo, FieldHandler.MergeValue(this.GetValue(paramName), value));
				return;
			}
			// All other names reach the base setter unchanged.
			base.InternalSetValue(paramName, propInfo, value);
		}
		
		/// <summary>
		/// Applies value sets for six text columns whose names are compared ignoring case, while
		/// the values themselves are compared case-sensitively. Null always passes. Unlike
		/// InternalCheckValue there is no try block, so an exception from the base check propagates
		/// to the caller.
		/// </summary>
		public override bool IsValidValue(object value, string paramName)
		{
			// Null passes for every column before any name is compared.
			if (value == null) return true;
			// OrdinalIgnoreCase matching means "luftverbund" and "LUFTVERBUND" both select this
			// branch.
			if (string.Equals(paramName, "Luftverbund", StringComparison.OrdinalIgnoreCase)) {
				if (Equals(value, "RLA")) return true;
				if (Equals(value, "RLUA")) return true;
				if (Equals(value, "FLA")) return true;
				return false;
			} else if (string.Equals(paramName, "WaermeDaemmung", StringComparison.OrdinalIgnoreCase)) {
				if (Equals(value, "N")) return true;
				if (Equals(value, "J")) return true;
				if (Equals(value, "T")) return true;
				return false;
			} else if (string.Equals(paramName, "WaermeSaniert", StringComparison.OrdinalIgnoreCase)) {
				if (Equals(value, "N")) return true;
				if (Equals(value, "J")) return true;
				if (Equals(value, "T")) return true;
				return false;
			} else if (string.Equals(paramName, "Regelung_Auto", StringComparison.OrdinalIgnoreCase)) {
				if (Equals(value, "K")) return true;
				if (Equals(value, "G")) return true;
				if (Equals(value, "M")) return true;
				return false;
			} else if (string.Equals(paramName, "Beschickungsart", StringComparison.OrdinalIgnoreCase)) {
				if (Equals(value, "M")) return true;
				if (Equals(value, "A")) return true;
				if (Equals(value, "N")) return true;
				if (Equals(value, "Ü")) return true;
				return false;
			} else if (string.Equals(paramName, "Abzug", StringComparison.OrdinalIgnoreCase)) {
				if (Equals(value, "N")) return true;
				if (Equals(value, "G")) return true;
				return false;
			} else return base.IsValidValue(value, paramName);	
		}
		#endregion
		/// <summary>Gibt den die Fossile-Eigenschaft der Feuerstätte zurück(True bei Gas und Öl)</summary>
		/// <returns>Die oben erwähnte Eigenschaft</returns>
		public bool Fossil
		{
			// Decides from Brennstoffart first, and reads Brennstofftyp only for "F". For example,
			// "G" gives true, "F" with "KK" gives true, "F" with any other type gives false, and a
			// null Brennstoffart gives false.
			get {
				if (Brennstoffart == "G") return true;
				if (Brennstoffart == "Ö") return true;
				// The == operator compares string content here, so the check works for strings
				// built at run time, not only for literals.
				if (Brennstoffart == "F" && Brennstofftyp == "KK") return true;
				return false;
			}
		}

		/// <summary>
		/// Initialized to an empty list, so AttachedFotos never returns null. LoadProperty does not
		/// fill it; it only holds entries added at run time.
		/// </summary>
		private List<string> attachedFotos = new List<string>();

		public IList<string> AttachedFotos
		{
			get {
				// Returns the list itself rather than a copy, so entries a caller adds or removes
				// change this entity's list directly.
				return attachedFotos;
			}
		}

		public string VerwendeteAnlagenNummer
		{
			get {
				// Returns Anlnr when it is non-null, whatever its content, and otherwise
				// Anlagennummer. For example, Anlnr null and Anlagennummer "A7" give "A7", and
				// null is returned only when both are null.
				return Anlnr ?? Anlagennummer;
			}
		}
	}
}
