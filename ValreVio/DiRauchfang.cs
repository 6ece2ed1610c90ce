/*
 * Holds one flat record of values as typed public properties and has no methods or logic of its
 * own, so it only stores and returns what callers assign. Every property carries a DbProperty
 * attribute. The attribute arguments, DataBaseTypes.Bit on the bool properties and ReadOnly = true
 * on Sortfang, are the only per-property settings the class declares. String and nullable numeric
 * properties start as null and bool properties start as false, so a fresh instance holds nothing a
 * caller did not set. The Id comes from the DiId base class.
 */
using System;
using MeldaVex.DBConnection;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Strings and nullable numbers here can tell "not set" (null) apart from a stored 0 or empty
    /// string. The bool properties cannot, because false is both their default and a real value.
    /// </summary>
    public class DiRauchfang : DiId
    {
        [DbProperty]
        public string Objekt { get; set; }
        [DbProperty]
        public string Bezeichnung { get; set; }
        [DbProperty]
        public string Typbezeichnung { get; set; }
        /// <summary>
        /// Lengths and heights are float?, which keeps about seven significant digits, while
        /// Leckratesoll and Leckrateist further down are double?. Moving a value between the two
        /// types can change its last digits.
        /// </summary>
        [DbProperty]
        public float? Durchmesser1 { get; set; }
        [DbProperty]
        public float? Durchmesser2 { get; set; }
        [DbProperty]
        public float? Fanghoehe { get; set; }
        [DbProperty]
        public string Fangart { get; set; }
        [DbProperty]
        public short? Waermeschutz { get; set; }
        /// <summary>
        /// These four bool properties, together with Cezeichenvorh, Uazeichenvorh and Aussen below,
        /// are the only ones that pass DataBaseTypes.Bit to the attribute. All others use the
        /// parameterless form.
        /// </summary>
        [DbProperty(DataBaseTypes.Bit)]
        public bool Befeuerung { get; set; }
        [DbProperty(DataBaseTypes.Bit)]
        public bool Kehrtuer { get; set; }
        [DbProperty(DataBaseTypes.Bit)]
        public bool Putztuer { get; set; }
        [DbProperty(DataBaseTypes.Bit)]
        public bool Zugang { get; set; }
        [DbProperty]
        public string Notiz { get; set; }
        [DbProperty]
        public string Lage { get; set; }
        [DbProperty]
        public string Fangart_druck { get; set; }
        [DbProperty]
        public string Nebenluft { get; set; }
        [DbProperty]
        public string Explosion { get; set; }
        [DbProperty]
        public string Baustoff { get; set; }
        [DbProperty]
        public string Kondensatablauf { get; set; }
        [DbProperty]
        public string Kopfausbildung { get; set; }
        [DbProperty]
        public string Klappeimfang { get; set; }
        [DbProperty]
        public string Lageputztuer { get; set; }
        [DbProperty]
        public string Lagekehrtuer { get; set; }
        [DbProperty]
        public string Kehrungvon { get; set; }
        [DbProperty]
        public string Anschluss { get; set; }
        [DbProperty]
        public short? Anzahl { get; set; }
        [DbProperty]
        public float? Wirkfanghoehe { get; set; }
        /// <summary>
        /// Frei1 to Frei9 begin a numbered string series that continues with Frei10 to Frei15
        /// further down, so its fifteen members sit in two places in the class.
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
        public short? Gruppe { get; set; }
        [DbProperty]
        public string Fangsystem { get; set; }
        /// <summary>
        /// Sortfang is the only property marked ReadOnly = true. The auto-property still stores any
        /// value assigned to it in code, because an attribute does not change C# setter behaviour.
        /// </summary>
        [DbProperty(ReadOnly = true)]
        public string Sortfang { get; set; }
        [DbProperty(DataBaseTypes.Bit)]
        public bool Cezeichenvorh { get; set; }
        [DbProperty]
        public string Cezeichen { get; set; }
        [DbProperty]
        public string Anrgeschosse { get; set; }
        [DbProperty(DataBaseTypes.Bit)]
        public bool Uazeichenvorh { get; set; }
        [DbProperty]
        public string Uazeichen { get; set; }
        [DbProperty]
        public int? Lastchangeid { get; set; }
        [DbProperty]
        public string Stringfeld { get; set; }
        [DbProperty]
        public short? Ftyp { get; set; }
        [DbProperty]
        public float? Laenge { get; set; }
        [DbProperty]
        public float? Hoehekalt { get; set; }
        [DbProperty]
        public float? Hoehedach { get; set; }
        [DbProperty]
        public float? Ringspalt { get; set; }
        /// <summary>
        /// B01 to B15 are fifteen string properties, matched in count by the fifteen float?
        /// properties Z01 to Z15 that follow. Nothing in this class links a B entry to the Z entry
        /// of the same number.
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
        public string Bez1 { get; set; }
        [DbProperty]
        public string Bez2 { get; set; }
        [DbProperty]
        public string Bez3 { get; set; }
        [DbProperty]
        public short? Baujahr { get; set; }
        [DbProperty]
        public string Fabrikat { get; set; }
        [DbProperty]
        public string Fangtype { get; set; }
        [DbProperty]
        public string Temperaturklasse { get; set; }
        [DbProperty]
        public string Russbrandklasse { get; set; }
        [DbProperty]
        public string Kondensatklasse { get; set; }
        [DbProperty]
        public string Chkrussbrand { get; set; }
        [DbProperty]
        public string Chkfeuchte { get; set; }
        [DbProperty]
        public string Chkluft { get; set; }
        [DbProperty]
        public string Chkrueckstrom { get; set; }
        [DbProperty]
        public string Chkpruefoeffnung { get; set; }
        /// <summary>
        /// The properties ending in "id" hold int? numbers. Null means unset, and the class checks
        /// no range or match for any of them.
        /// </summary>
        [DbProperty]
        public int? Kesaherstellerid { get; set; }
        [DbProperty]
        public int? Kesatypid { get; set; }
        [DbProperty]
        public int? Herstellerid { get; set; }
        [DbProperty]
        public int? Parteiid { get; set; }
        [DbProperty]
        public int? Stockwerkid { get; set; }
        [DbProperty]
        public int? Rauchfanggruppeid { get; set; }
        [DbProperty(DataBaseTypes.Bit)]
        public bool Aussen { get; set; }
        [DbProperty]
        public string Projektguid { get; set; }
        [DbProperty]
        public string Guid { get; set; }
        /// <summary>
        /// Leckratesoll and Leckrateist are the only double? properties; every other fractional
        /// value in the class is float?.
        /// </summary>
        [DbProperty]
        public double? Leckratesoll { get; set; }
        [DbProperty]
        public double? Leckrateist { get; set; }
    }
}
