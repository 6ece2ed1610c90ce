/*
 * Holds one record's values as plain auto-properties on top of DiId, with no constructor, checks
 * or logic of its own; every property carries a DbProperty attribute, five are narrowed to
 * DataBaseTypes.MSSQL and three are marked ReadOnly = true. Most numbers and dates use nullable
 * types (int?, short?, float?, DateTime?), so an unset value stays null instead of turning into
 * zero. Strings default to null and the five bool properties to false. Related values are declared
 * as independent setters, so any consistency between them has to be kept by the code that fills
 * them.
 */
using LorleVel;
using MeldaVex.DBConnection;
using System;

namespace ValreVio
{
    /// <summary>
    /// A new instance starts with null in every string and nullable property and false in every
    /// bool, since nothing here assigns initial values; the Id comes from DiId.
    /// </summary>
    public class DiFeuerstaette : DiId
    {
        #region DataProperties

        [DbProperty]
        public string Objekt { get; set; }

        [DbProperty]
        public string Bezeichnung { get; set; }

        /// <summary>
        /// Held as int? rather than text; the class stores the number only and ties it to no other
        /// record.
        /// </summary>
        [DbProperty]
        public int? Installationsfirma { get; set; }

        [DbProperty]
        public string Typbezeichnung { get; set; }

        [DbProperty]
        public string Rauchfang { get; set; }

        /// <summary>
        /// One of several int? id-like values, with Terminid, Oldid, Aenderungid, Kesaherstellerid,
        /// Kesatypid, Eigentuemerid and Stockwerkid further down; none of them is checked against
        /// anything here.
        /// </summary>
        [DbProperty]
        public int? Parteiid { get; set; }

        /// <summary>
        /// short? holds whole numbers from -32768 to 32767 or null; a larger int must be narrowed
        /// before it can be stored, and null stays distinct from 0.
        /// </summary>
        [DbProperty]
        public short? Betrieb { get; set; }

        [DbProperty]
        public string Notiz { get; set; }

        [DbProperty]
        public short? W_baujahr { get; set; }

        [DbProperty]
        public string Rueckbrandsich { get; set; }

        /// <summary>
        /// float? keeps about seven significant digits, so a value such as 0.1 is not stored
        /// exactly and comparisons should allow a tolerance rather than use ==.
        /// </summary>
        [DbProperty]
        public float? Wassergehalt { get; set; }

        [DbProperty]
        public float? Luftquerschnitt { get; set; }

        [DbProperty]
        public string Geraetetyp { get; set; }

        /// <summary>
        /// The V_ values are not grouped together: V_type, V_duesengroesse, V_duesenwinkel and
        /// V_duese appear much further down, and Duesenfabr has no prefix at all.
        /// </summary>
        [DbProperty]
        public short? V_baujahr { get; set; }

        [DbProperty]
        public float? V_durchsatz { get; set; }

        /// <summary>
        /// The T_ values mix strings, short? and float?; T_baustoff sits far below the rest of the
        /// group near the end of the class.
        /// </summary>
        [DbProperty]
        public string T_nummer { get; set; }

        [DbProperty]
        public short? T_baujahr { get; set; }

        [DbProperty]
        public short? T_gefaesse { get; set; }

        [DbProperty]
        public float? T_volumen { get; set; }

        [DbProperty]
        public string T_tempwaechter { get; set; }

        [DbProperty]
        public string T_tagesbehaelter { get; set; }

        /// <summary>
        /// The Vb_ values are spread through the class, and some names of the same family drop the
        /// underscore (Vbfixverlegt, Vbfeuchteempf, Vbdruckklasse, Vbguid), so a search by prefix
        /// must allow for both spellings.
        /// </summary>
        [DbProperty]
        public float? Vb_innenlichte { get; set; }

        [DbProperty]
        public float? Vb_rohrgesamt { get; set; }

        [DbProperty]
        public float? Vb_anschlusshoehe { get; set; }

        [DbProperty]
        public string Vb_bogen { get; set; }

        [DbProperty]
        public string T_behaelterart { get; set; }

        [DbProperty]
        public string T_lagerung { get; set; }

        [DbProperty]
        public string Rauchgasueberw { get; set; }

        [DbProperty]
        public string W_lage { get; set; }

        [DbProperty]
        public string Beschickung { get; set; }

        [DbProperty]
        public string Luftzufuhr { get; set; }

        [DbProperty]
        public string Warmwasser { get; set; }

        [DbProperty]
        public string Heizung { get; set; }

        [DbProperty]
        public string Vb_waermedaemmung { get; set; }

        [DbProperty]
        public string Vb_pruefoeffnung { get; set; }

        [DbProperty]
        public string Vb_waermeerf { get; set; }

        [DbProperty]
        public string Vb_prueferf { get; set; }

        [DbProperty]
        public string Absperr { get; set; }

        [DbProperty]
        public string V_type { get; set; }

        [DbProperty]
        public string W_type { get; set; }

        [DbProperty]
        public string W_bauart { get; set; }

        /// <summary>
        /// The _min and _max pairs here and below are independent setters; nothing in this class
        /// keeps min at or below max, so a caller can store 12 as min and 8 as max without
        /// complaint.
        /// </summary>
        [DbProperty]
        public float? Nennleistung_min { get; set; }

        [DbProperty]
        public float? Nennleistung_max { get; set; }

        [DbProperty]
        public float? Nennbelastung_min { get; set; }

        [DbProperty]
        public float? Nennbelastung_max { get; set; }

        [DbProperty]
        public string Dimensionierung { get; set; }

        [DbProperty]
        public string Aufstellung { get; set; }

        [DbProperty]
        public string Lastausgleich { get; set; }

        [DbProperty]
        public float? V_duesengroesse { get; set; }

        [DbProperty]
        public float? V_duesenwinkel { get; set; }

        [DbProperty]
        public string Waermedaemmung { get; set; }

        [DbProperty]
        public string Waermesaniert { get; set; }

        [DbProperty]
        public string Regelung_auto { get; set; }

        [DbProperty]
        public string Kondensatablauf { get; set; }

        [DbProperty]
        public string Regelung_man { get; set; }

        [DbProperty]
        public string Temperaturgefuehrt { get; set; }

        [DbProperty]
        public string Sommerwasser { get; set; }

        /// <summary>
        /// First of the five bool properties, which are also the only ones marked
        /// DbProperty(DataBaseTypes.MSSQL); unlike the nullable fields they cannot hold null and
        /// read false until set.
        /// </summary>
        [DbProperty(DataBaseTypes.MSSQL)]
        public bool Pruefbar { get; set; }

        [DbProperty(DataBaseTypes.MSSQL)]
        public bool Pruefpflicht { get; set; }

        [DbProperty]
        public string Beschickungsart { get; set; }

        [DbProperty]
        public string Abzug { get; set; }

        [DbProperty]
        public string Luftverbund { get; set; }

        [DbProperty]
        public string Vb_einbauten { get; set; }

        /// <summary>
        /// float?, like the other measured values, so null marks an absent value while 0 is a real
        /// one.
        /// </summary>
        [DbProperty]
        public float? Raumgroesse { get; set; }

        /// <summary>
        /// Both dates are DateTime? and null when unset; no relation between Letztepruefung,
        /// Naechstepruefung and Pruefintervall is computed or checked in this class.
        /// </summary>
        [DbProperty]
        public DateTime? Letztepruefung { get; set; }

        [DbProperty]
        public DateTime? Naechstepruefung { get; set; }

        [DbProperty]
        public string Brennstoff { get; set; }

        [DbProperty]
        public string Kesselart { get; set; }

        [DbProperty]
        public string Brennerart { get; set; }

        /// <summary>
        /// Frei1 to Frei9 continue as Frei10 to Frei20 further down, all strings; the series is
        /// split by the properties between, so code covering all of them must include both runs.
        /// </summary>
        [DbProperty]
        public string Frei1 { get; set; }

        [DbProperty]
        public string Frei2 { get; set; }

        [DbProperty]
        public string Frei3 { get; set; }

        [DbProperty]
        public string Frei4 { get; set; }

        [DbProperty]
        public string Frei5 { get; set; }

        [DbProperty]
        public string Frei6 { get; set; }

        [DbProperty]
        public string Frei7 { get; set; }

        [DbProperty]
        public string Frei8 { get; set; }

        [DbProperty]
        public string Frei9 { get; set; }

        [DbProperty]
        public string Anlagennummer { get; set; }

        /// <summary>
        /// short?, so an interval value must fit in -32768 to 32767.
        /// </summary>
        [DbProperty]
        public short? Pruefintervall { get; set; }

        [DbProperty]
        public string Duesenfabr { get; set; }

        [DbProperty(DataBaseTypes.MSSQL)]
        public bool Eigenpruefung { get; set; }

        [DbProperty]
        public float? Strahlung { get; set; }

        [DbProperty]
        public string V_duese { get; set; }

        [DbProperty]
        public float? Vb_abgasstutzen { get; set; }

        [DbProperty]
        public string Vb_bauart { get; set; }

        [DbProperty]
        public string Vb_type { get; set; }

        [DbProperty]
        public string Vb_baustoff { get; set; }

        /// <summary>
        /// DateTime?, null when unset, with no link to the test dates above enforced here.
        /// </summary>
        [DbProperty]
        public DateTime? Basisdatum { get; set; }

        /// <summary>
        /// Koordinaten1 to Koordinaten3 are short?, so they take whole numbers only; a fractional
        /// or larger value cannot be stored here without rounding or narrowing.
        /// </summary>
        [DbProperty]
        public short? Koordinaten1 { get; set; }

        [DbProperty]
        public short? Koordinaten2 { get; set; }

        [DbProperty]
        public short? Koordinaten3 { get; set; }

        [DbProperty]
        public string Messungperiodisch { get; set; }

        [DbProperty]
        public int? Terminid { get; set; }

        [DbProperty]
        public string Kesselhersteller { get; set; }

        [DbProperty]
        public string Brennerhersteller { get; set; }

        [DbProperty(DataBaseTypes.MSSQL)]
        public bool Vbfixverlegt { get; set; }

        /// <summary>
        /// One of three properties marked ReadOnly = true, with Brennwert and Aggregatszustand; the
        /// setter is still public, so the attribute flag is the only thing setting them apart in
        /// this class.
        /// </summary>
        [DbProperty(ReadOnly = true)]
        public string Sortfeuer { get; set; }

        [DbProperty(DataBaseTypes.MSSQL)]
        public bool Altanlage { get; set; }

        /// <summary>
        /// int?, the same name and type as in DiErschwernis.
        /// </summary>
        [DbProperty]
        public int? Lastchangeid { get; set; }

        [DbProperty]
        public string Stringfeld { get; set; }

        [DbProperty]
        public int? Oldid { get; set; }

        [DbProperty]
        public string Brennstoffart { get; set; }

        [DbProperty]
        public string Brennstofftyp { get; set; }

        [DbProperty]
        public string Brennertyp { get; set; }

        [DbProperty]
        public string Cezeichen { get; set; }

        [DbProperty]
        public string Herstellernr { get; set; }

        [DbProperty(ReadOnly = true)]
        public string Brennwert { get; set; }

        [DbProperty(ReadOnly = true)]
        public string Aggregatszustand { get; set; }

        [DbProperty]
        public string Pruefername { get; set; }

        [DbProperty]
        public string Fav { get; set; }

        /// <summary>
        /// B01 to B15 are strings and Z01 to Z15 below are float?, fifteen of each, numbered with
        /// two digits unlike Frei1 to Frei20 and Bez1 to Bez3.
        /// </summary>
        [DbProperty]
        public string B01 { get; set; }

        [DbProperty]
        public string B02 { get; set; }

        [DbProperty]
        public string B03 { get; set; }

        [DbProperty]
        public string B04 { get; set; }

        [DbProperty]
        public string B05 { get; set; }

        [DbProperty]
        public string B06 { get; set; }

        [DbProperty]
        public string B07 { get; set; }

        [DbProperty]
        public string B08 { get; set; }

        [DbProperty]
        public string B09 { get; set; }

        [DbProperty]
        public string B10 { get; set; }

        [DbProperty]
        public string B11 { get; set; }

        [DbProperty]
        public string B12 { get; set; }

        [DbProperty]
        public string B13 { get; set; }

        [DbProperty]
        public string B14 { get; set; }

        [DbProperty]
        public string B15 { get; set; }

        /// <summary>
        /// float? counterparts to B01 to B15; Z01 through Z15 each default to null.
        /// </summary>
        [DbProperty]
        public float? Z01 { get; set; }

        [DbProperty]
        public float? Z02 { get; set; }

        [DbProperty]
        public float? Z03 { get; set; }

        [DbProperty]
        public float? Z04 { get; set; }

        [DbProperty]
        public float? Z05 { get; set; }

        [DbProperty]
        public float? Z06 { get; set; }

        [DbProperty]
        public float? Z07 { get; set; }

        [DbProperty]
        public float? Z08 { get; set; }

        [DbProperty]
        public float? Z09 { get; set; }

        [DbProperty]
        public float? Z10 { get; set; }

        [DbProperty]
        public float? Z11 { get; set; }

        [DbProperty]
        public float? Z12 { get; set; }

        [DbProperty]
        public float? Z13 { get; set; }

        [DbProperty]
        public float? Z14 { get; set; }

        [DbProperty]
        public float? Z15 { get; set; }

        [DbProperty]
        public string Frei10 { get; set; }

        [DbProperty]
        public string Frei11 { get; set; }

        [DbProperty]
        public string Frei12 { get; set; }

        [DbProperty]
        public string Frei13 { get; set; }

        [DbProperty]
        public string Frei14 { get; set; }

        [DbProperty]
        public string Frei15 { get; set; }

        [DbProperty]
        public string Frei16 { get; set; }

        [DbProperty]
        public string Frei17 { get; set; }

        [DbProperty]
        public string Frei18 { get; set; }

        [DbProperty]
        public string Frei19 { get; set; }

        [DbProperty]
        public string Frei20 { get; set; }

        /// <summary>
        /// Bez1 to Bez3 are strings numbered without a leading zero.
        /// </summary>
        [DbProperty]
        public string Bez1 { get; set; }

        [DbProperty]
        public string Bez2 { get; set; }

        [DbProperty]
        public string Bez3 { get; set; }

        [DbProperty]
        public int? Aenderungid { get; set; }

        [DbProperty]
        public float? Rrdurchmesser { get; set; }

        [DbProperty]
        public float? Rrlaenge { get; set; }

        [DbProperty]
        public string Vbfeuchteempf { get; set; }

        [DbProperty]
        public string Vbdruckklasse { get; set; }

        [DbProperty]
        public string T_baustoff { get; set; }

        [DbProperty]
        public string Aw_bezeichnung { get; set; }

        [DbProperty]
        public string Aw_baustoff { get; set; }

        [DbProperty]
        public float? Aw_groesse { get; set; }

        [DbProperty]
        public string Lt_bezeichnung { get; set; }

        [DbProperty]
        public string Lt_baustoff { get; set; }

        [DbProperty]
        public string Fd_bezeichnung { get; set; }

        [DbProperty]
        public string Fd_fabrikat { get; set; }

        [DbProperty]
        public string Anlagenstatus { get; set; }

        [DbProperty]
        public string Anlnr { get; set; }

        /// <summary>
        /// The Hdb values are a DateTime?, three strings (Hdbstatus, Hdberrmess and, further down,
        /// Hdbbetrieb), not kept together in one block.
        /// </summary>
        [DbProperty]
        public DateTime? Hdbdatum { get; set; }

        [DbProperty]
        public string Hdbstatus { get; set; }

        [DbProperty]
        public string Hdberrmess { get; set; }

        /// <summary>
        /// A float? among the Vb_ values, declared far from Vb_rohrgesamt and the rest of that
        /// group.
        /// </summary>
        [DbProperty]
        public float? Vb_rohrlaengewaagrecht { get; set; }

        [DbProperty]
        public string Verbrennungsluft { get; set; }

        [DbProperty]
        public int? Kesaherstellerid { get; set; }

        [DbProperty]
        public int? Kesatypid { get; set; }

        /// <summary>
        /// Stockwerk is short? while Stockwerkid below is int? and Agwrstock is a string; the class
        /// keeps no link between the three, so setting one leaves the others unchanged.
        /// </summary>
        [DbProperty]
        public short? Stockwerk { get; set; }

        [DbProperty]
        public string Hdbbetrieb { get; set; }

        /// <summary>
        /// Gwz1 to Gwz3 are int?, each null until set.
        /// </summary>
        [DbProperty]
        public int? Gwz1 { get; set; }

        [DbProperty]
        public int? Gwz2 { get; set; }

        [DbProperty]
        public int? Gwz3 { get; set; }

        [DbProperty]
        public short? Objektkz { get; set; }

        [DbProperty]
        public int? Eigentuemerid { get; set; }

        /// <summary>
        /// The Agwr values are strings except Agwrnutzflaeche, which is float?.
        /// </summary>
        [DbProperty]
        public string Agwrlfdnr { get; set; }

        [DbProperty]
        public string Agwrtuer { get; set; }

        [DbProperty]
        public string Agwrtop { get; set; }

        [DbProperty]
        public string Agwrstock { get; set; }

        [DbProperty]
        public string Agwrlage { get; set; }

        [DbProperty]
        public string Agwrnutzungsart { get; set; }

        [DbProperty]
        public float? Agwrnutzflaeche { get; set; }

        [DbProperty]
        public int? Stockwerkid { get; set; }

        /// <summary>
        /// Held as a string, not System.Guid, so no format is enforced and any text can be stored;
        /// Vbguid below is handled the same way.
        /// </summary>
        [DbProperty]
        public string Guid { get; set; }

        [DbProperty]
        public string Vbguid { get; set; }

        #endregion
    }
}
