/*
 * Maps one database row of measurement and inspection data onto a lazily created DiEmission item,
 * which holds every field value. The typed properties read that item and route each write through
 * SetPropValue with the property name. LoadProperty fills the item straight from a data reader,
 * keyed by upper-case column name. InternalCheckValue holds the per-field value rules. SetValue
 * and InternalGetValue send names that begin with "#" to a StringFeldHandler and write its
 * serialized text back into Stringfeld, so those extra named values are kept in that one column.
 */
using System;
using LorleVel;

namespace ValreVio
{
    /// <summary>
    /// Record type whose state is kept in a DiEmission item rather than in its own fields; the id,
    /// change info and string-field interfaces it declares are served by the members below and by
    /// the RecordId base.
    /// </summary>
    public class EEmission : MeldaVex.DBConnection.RecordId, MeldaVex.DBConnection.IStringFeldRecord, MeldaVex.DBConnection.IRecBase, LorleVel.IRec, MeldaVex.DBConnection.IRecChangeInfo, MeldaVex.DBConnection.IRecId
    {
        /// <summary>
        /// Backing data item; stays null until the first read of Ditem, which also happens inside
        /// the constructor.
        /// </summary>
        DiEmission ditem;
        /// <summary>
        /// Creates the item on first access through CreateDataItem and caches it, so every
        /// property, LoadProperty and the id accessors share one DiEmission instance for the life
        /// of the record.
        /// </summary>
        public DiEmission Ditem { get { if (ditem == null) ditem = CreateDataItem() as DiEmission; return ditem; } }

        /// <summary>
        /// Factory that Ditem calls on first access; returning a new DiEmission is what makes the
        /// `as DiEmission` cast in Ditem produce a usable item.
        /// </summary>
        protected override MeldaVex.DBConnection.DiBase CreateDataItem()
        {
            return new DiEmission();
        }

        /// <summary>
        /// Lets the RecordId base read the record id from the data item, so the base id and
        /// Ditem.Id are one value rather than two copies.
        /// </summary>
        protected override int? IdGetter()
        {
            return Ditem.Id;
        }

        /// <summary>
        /// Counterpart of IdGetter: an id the base assigns is written straight into Ditem.Id,
        /// bypassing SetPropValue.
        /// </summary>
        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }

        /// <summary>
        /// Sets starting values directly on Ditem instead of through the public setters, so
        /// SetPropValue is not called for them.
        /// </summary>
        public EEmission()
        {
Ditem.Objekt = null;
Ditem.Feuerstaette = null;
Ditem.Datum = null;
// Einheit starts at 0 while the other fields set here start as null; LoadProperty overwrites it
// when an EINHEIT column is read.
Ditem.Einheit = 0;
        }

        /// <summary>
        /// Every setter below follows one pattern: it passes the property name, the current item
        /// value and the new value to SetPropValue and stores whatever that call returns, so the
        /// base decides the value that is kept.
        /// </summary>
        public string Objekt { get { return Ditem.Objekt; } set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value); } }
        public string Feuerstaette { get { return Ditem.Feuerstaette; } set { Ditem.Feuerstaette = SetPropValue("Feuerstaette", Ditem.Feuerstaette, value); } }
        /// <summary>
        /// InternalCheckValue accepts a Datum only if its year is 1940 or later; GetChangeInfo also
        /// formats this value.
        /// </summary>
        public System.DateTime? Datum { get { return Ditem.Datum; } set { Ditem.Datum = SetPropValue("Datum", Ditem.Datum, value); } }
        public int? Pruefer { get { return Ditem.Pruefer; } set { Ditem.Pruefer = SetPropValue("Pruefer", Ditem.Pruefer, value); } }
        /// <summary>
        /// InternalCheckValue accepts values from 0 to 100 inclusive for this field.
        /// </summary>
        public float? Belastung { get { return Ditem.Belastung; } set { Ditem.Belastung = SetPropValue("Belastung", Ditem.Belastung, value); } }
        public string Art { get { return Ditem.Art; } set { Ditem.Art = SetPropValue("Art", Ditem.Art, value); } }
        public float? Em_abgastemp { get { return Ditem.Em_abgastemp; } set { Ditem.Em_abgastemp = SetPropValue("Em_abgastemp", Ditem.Em_abgastemp, value); } }
        public float? Em_heizraumtemp { get { return Ditem.Em_heizraumtemp; } set { Ditem.Em_heizraumtemp = SetPropValue("Em_heizraumtemp", Ditem.Em_heizraumtemp, value); } }
        public float? Em_co2 { get { return Ditem.Em_co2; } set { Ditem.Em_co2 = SetPropValue("Em_co2", Ditem.Em_co2, value); } }
        /// <summary>
        /// InternalCheckValue accepts whole numbers from 0 to 10 for this field, the same range
        /// used for Russ1 to Russ3.
        /// </summary>
        public short? Em_russzahl { get { return Ditem.Em_russzahl; } set { Ditem.Em_russzahl = SetPropValue("Em_russzahl", Ditem.Em_russzahl, value); } }
        public float? Em_staubgehalt { get { return Ditem.Em_staubgehalt; } set { Ditem.Em_staubgehalt = SetPropValue("Em_staubgehalt", Ditem.Em_staubgehalt, value); } }
        public float? Em_o2 { get { return Ditem.Em_o2; } set { Ditem.Em_o2 = SetPropValue("Em_o2", Ditem.Em_o2, value); } }
        /// <summary>
        /// Like most of the string flags from here to Strahlung_jn, InternalCheckValue allows only
        /// "J", "N" or "-" here; Notiz, Art, Anlass and the Frei fields have no such rule.
        /// </summary>
        public string Oelfreiheit { get { return Ditem.Oelfreiheit; } set { Ditem.Oelfreiheit = SetPropValue("Oelfreiheit", Ditem.Oelfreiheit, value); } }
        public string Notiz { get { return Ditem.Notiz; } set { Ditem.Notiz = SetPropValue("Notiz", Ditem.Notiz, value); } }
        public float? Em_h2otemp { get { return Ditem.Em_h2otemp; } set { Ditem.Em_h2otemp = SetPropValue("Em_h2otemp", Ditem.Em_h2otemp, value); } }
        public float? Em_druck { get { return Ditem.Em_druck; } set { Ditem.Em_druck = SetPropValue("Em_druck", Ditem.Em_druck, value); } }
        public float? Em_co { get { return Ditem.Em_co; } set { Ditem.Em_co = SetPropValue("Em_co", Ditem.Em_co, value); } }
        public float? Em_nox { get { return Ditem.Em_nox; } set { Ditem.Em_nox = SetPropValue("Em_nox", Ditem.Em_nox, value); } }
        public float? Em_counverd { get { return Ditem.Em_counverd; } set { Ditem.Em_counverd = SetPropValue("Em_counverd", Ditem.Em_counverd, value); } }
        public float? Em_nounverd { get { return Ditem.Em_nounverd; } set { Ditem.Em_nounverd = SetPropValue("Em_nounverd", Ditem.Em_nounverd, value); } }
        /// <summary>
        /// Stored as "J", "N" or "-" under InternalCheckValue; MangelVorhanden reads and writes
        /// this field in inverted form.
        /// </summary>
        public string Ok { get { return Ditem.Ok; } set { Ditem.Ok = SetPropValue("Ok", Ditem.Ok, value); } }
        public string Frei1 { get { return Ditem.Frei1; } set { Ditem.Frei1 = SetPropValue("Frei1", Ditem.Frei1, value); } }
        public string Frei2 { get { return Ditem.Frei2; } set { Ditem.Frei2 = SetPropValue("Frei2", Ditem.Frei2, value); } }
        public string Frei3 { get { return Ditem.Frei3; } set { Ditem.Frei3 = SetPropValue("Frei3", Ditem.Frei3, value); } }
        public string Frei4 { get { return Ditem.Frei4; } set { Ditem.Frei4 = SetPropValue("Frei4", Ditem.Frei4, value); } }
        public string Frei5 { get { return Ditem.Frei5; } set { Ditem.Frei5 = SetPropValue("Frei5", Ditem.Frei5, value); } }
        public string Frei6 { get { return Ditem.Frei6; } set { Ditem.Frei6 = SetPropValue("Frei6", Ditem.Frei6, value); } }
        public string Frei7 { get { return Ditem.Frei7; } set { Ditem.Frei7 = SetPropValue("Frei7", Ditem.Frei7, value); } }
        public string Frei8 { get { return Ditem.Frei8; } set { Ditem.Frei8 = SetPropValue("Frei8", Ditem.Frei8, value); } }
        public string Frei9 { get { return Ditem.Frei9; } set { Ditem.Frei9 = SetPropValue("Frei9", Ditem.Frei9, value); } }
        /// <summary>
        /// Anlass has no case in InternalCheckValue, so its values go to the base check; the flags
        /// after it up to Zusatzeinr use the J/N/- rule.
        /// </summary>
        public string Anlass { get { return Ditem.Anlass; } set { Ditem.Anlass = SetPropValue("Anlass", Ditem.Anlass, value); } }
        public string Kesseldicht { get { return Ditem.Kesseldicht; } set { Ditem.Kesseldicht = SetPropValue("Kesseldicht", Ditem.Kesseldicht, value); } }
        public string Regelung { get { return Ditem.Regelung; } set { Ditem.Regelung = SetPropValue("Regelung", Ditem.Regelung, value); } }
        public string Heizflaeche { get { return Ditem.Heizflaeche; } set { Ditem.Heizflaeche = SetPropValue("Heizflaeche", Ditem.Heizflaeche, value); } }
        public string Zuendvorgang { get { return Ditem.Zuendvorgang; } set { Ditem.Zuendvorgang = SetPropValue("Zuendvorgang", Ditem.Zuendvorgang, value); } }
        public string Rauchgasklappe { get { return Ditem.Rauchgasklappe; } set { Ditem.Rauchgasklappe = SetPropValue("Rauchgasklappe", Ditem.Rauchgasklappe, value); } }
        public string Explklappe { get { return Ditem.Explklappe; } set { Ditem.Explklappe = SetPropValue("Explklappe", Ditem.Explklappe, value); } }
        public string Russbelag { get { return Ditem.Russbelag; } set { Ditem.Russbelag = SetPropValue("Russbelag", Ditem.Russbelag, value); } }
        public string Stroemung { get { return Ditem.Stroemung; } set { Ditem.Stroemung = SetPropValue("Stroemung", Ditem.Stroemung, value); } }
        public string Schikane { get { return Ditem.Schikane; } set { Ditem.Schikane = SetPropValue("Schikane", Ditem.Schikane, value); } }
        public string Belueftung { get { return Ditem.Belueftung; } set { Ditem.Belueftung = SetPropValue("Belueftung", Ditem.Belueftung, value); } }
        public string Entlueftung { get { return Ditem.Entlueftung; } set { Ditem.Entlueftung = SetPropValue("Entlueftung", Ditem.Entlueftung, value); } }
        public string Rost { get { return Ditem.Rost; } set { Ditem.Rost = SetPropValue("Rost", Ditem.Rost, value); } }
        public string Brennstoffok { get { return Ditem.Brennstoffok; } set { Ditem.Brennstoffok = SetPropValue("Brennstoffok", Ditem.Brennstoffok, value); } }
        public string Lrg { get { return Ditem.Lrg; } set { Ditem.Lrg = SetPropValue("Lrg", Ditem.Lrg, value); } }
        public string Programm { get { return Ditem.Programm; } set { Ditem.Programm = SetPropValue("Programm", Ditem.Programm, value); } }
        public string Zusatzeinr { get { return Ditem.Zusatzeinr; } set { Ditem.Zusatzeinr = SetPropValue("Zusatzeinr", Ditem.Zusatzeinr, value); } }
        public int? Messgeraet1 { get { return Ditem.Messgeraet1; } set { Ditem.Messgeraet1 = SetPropValue("Messgeraet1", Ditem.Messgeraet1, value); } }
        public int? Messgeraet2 { get { return Ditem.Messgeraet2; } set { Ditem.Messgeraet2 = SetPropValue("Messgeraet2", Ditem.Messgeraet2, value); } }
        public int? Messgeraet3 { get { return Ditem.Messgeraet3; } set { Ditem.Messgeraet3 = SetPropValue("Messgeraet3", Ditem.Messgeraet3, value); } }
        public float? Verlust { get { return Ditem.Verlust; } set { Ditem.Verlust = SetPropValue("Verlust", Ditem.Verlust, value); } }
        /// <summary>
        /// Verlustmanuell and Strahlung_jn are J/N/- flags under InternalCheckValue even though
        /// they sit among numeric fields.
        /// </summary>
        public string Verlustmanuell { get { return Ditem.Verlustmanuell; } set { Ditem.Verlustmanuell = SetPropValue("Verlustmanuell", Ditem.Verlustmanuell, value); } }
        public float? Verbrauch { get { return Ditem.Verbrauch; } set { Ditem.Verbrauch = SetPropValue("Verbrauch", Ditem.Verbrauch, value); } }
        public string Strahlung_jn { get { return Ditem.Strahlung_jn; } set { Ditem.Strahlung_jn = SetPropValue("Strahlung_jn", Ditem.Strahlung_jn, value); } }
        public float? O2_bezug { get { return Ditem.O2_bezug; } set { Ditem.O2_bezug = SetPropValue("O2_bezug", Ditem.O2_bezug, value); } }
        /// <summary>
        /// Russ1, Russ2 and Russ3 each accept whole numbers from 0 to 10 in InternalCheckValue.
        /// </summary>
        public short? Russ1 { get { return Ditem.Russ1; } set { Ditem.Russ1 = SetPropValue("Russ1", Ditem.Russ1, value); } }
        public short? Russ2 { get { return Ditem.Russ2; } set { Ditem.Russ2 = SetPropValue("Russ2", Ditem.Russ2, value); } }
        public short? Russ3 { get { return Ditem.Russ3; } set { Ditem.Russ3 = SetPropValue("Russ3", Ditem.Russ3, value); } }
        /// <summary>
        /// Starts at 0 from the constructor rather than null.
        /// </summary>
        public short? Einheit { get { return Ditem.Einheit; } set { Ditem.Einheit = SetPropValue("Einheit", Ditem.Einheit, value); } }
        public int? Lastchangeid { get { return Ditem.Lastchangeid; } set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); } }
        /// <summary>
        /// Holds the serialized text of the FieldHandler; SetValue rewrites it after every "#" name
        /// write, so a direct write here and later "#" writes can replace each other's content.
        /// </summary>
        public string Stringfeld { get { return Ditem.Stringfeld; } set { Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value); } }
        /// <summary>
        /// InternalCheckValue accepts a Frist only if its year is 1940 or later.
        /// </summary>
        public System.DateTime? Frist { get { return Ditem.Frist; } set { Ditem.Frist = SetPropValue("Frist", Ditem.Frist, value); } }
        public float? Tl_abgastemp { get { return Ditem.Tl_abgastemp; } set { Ditem.Tl_abgastemp = SetPropValue("Tl_abgastemp", Ditem.Tl_abgastemp, value); } }
        public float? Tl_heizraumtemp { get { return Ditem.Tl_heizraumtemp; } set { Ditem.Tl_heizraumtemp = SetPropValue("Tl_heizraumtemp", Ditem.Tl_heizraumtemp, value); } }
        public float? Tl_co2 { get { return Ditem.Tl_co2; } set { Ditem.Tl_co2 = SetPropValue("Tl_co2", Ditem.Tl_co2, value); } }
        public float? Tl_o2 { get { return Ditem.Tl_o2; } set { Ditem.Tl_o2 = SetPropValue("Tl_o2", Ditem.Tl_o2, value); } }
        public float? Tl_druck { get { return Ditem.Tl_druck; } set { Ditem.Tl_druck = SetPropValue("Tl_druck", Ditem.Tl_druck, value); } }
        public float? Tl_co { get { return Ditem.Tl_co; } set { Ditem.Tl_co = SetPropValue("Tl_co", Ditem.Tl_co, value); } }
        public float? Tl_nox { get { return Ditem.Tl_nox; } set { Ditem.Tl_nox = SetPropValue("Tl_nox", Ditem.Tl_nox, value); } }
        public float? Tl_counverd { get { return Ditem.Tl_counverd; } set { Ditem.Tl_counverd = SetPropValue("Tl_counverd", Ditem.Tl_counverd, value); } }
        public float? Tl_nounverd { get { return Ditem.Tl_nounverd; } set { Ditem.Tl_nounverd = SetPropValue("Tl_nounverd", Ditem.Tl_nounverd, value); } }
        public float? Tl_verlust { get { return Ditem.Tl_verlust; } set { Ditem.Tl_verlust = SetPropValue("Tl_verlust", Ditem.Tl_verlust, value); } }
        public float? Tl_h2otemp { get { return Ditem.Tl_h2otemp; } set { Ditem.Tl_h2otemp = SetPropValue("Tl_h2otemp", Ditem.Tl_h2otemp, value); } }
        public string Sicherheitok { get { return Ditem.Sicherheitok; } set { Ditem.Sicherheitok = SetPropValue("Sicherheitok", Ditem.Sicherheitok, value); } }
        public string Verbindungsstkok { get { return Ditem.Verbindungsstkok; } set { Ditem.Verbindungsstkok = SetPropValue("Verbindungsstkok", Ditem.Verbindungsstkok, value); } }
        public short? Archivid { get { return Ditem.Archivid; } set { Ditem.Archivid = SetPropValue("Archivid", Ditem.Archivid, value); } }
        public int? Pdfid { get { return Ditem.Pdfid; } set { Ditem.Pdfid = SetPropValue("Pdfid", Ditem.Pdfid, value); } }
        /// <summary>
        /// Has no setter: this class assigns Fs_zug only in LoadProperty, so the value comes from
        /// the FS_ZUG column and cannot be changed through this property.
        /// </summary>
        public float? Fs_zug { get { return Ditem.Fs_zug; } }
        /// <summary>
        /// B01 to B15 and the Z01 to Z15 fields below have no case in InternalCheckValue and fall
        /// through to the base check.
        /// </summary>
        public string B01 { get { return Ditem.B01; } set { Ditem.B01 = SetPropValue("B01", Ditem.B01, value); } }
        public string B02 { get { return Ditem.B02; } set { Ditem.B02 = SetPropValue("B02", Ditem.B02, value); } }
        public string B03 { get { return Ditem.B03; } set { Ditem.B03 = SetPropValue("B03", Ditem.B03, value); } }
        public string B04 { get { return Ditem.B04; } set { Ditem.B04 = SetPropValue("B04", Ditem.B04, value); } }
        public string B05 { get { return Ditem.B05; } set { Ditem.B05 = SetPropValue("B05", Ditem.B05, value); } }
        public string B06 { get { return Ditem.B06; } set { Ditem.B06 = SetPropValue("B06", Ditem.B06, value); } }
        public string B07 { get { return Ditem.B07; } set { Ditem.B07 = SetPropValue("B07", Ditem.B07, value); } }
        public string B08 { get { return Ditem.B08; } set { Ditem.B08 = SetPropValue("B08", Ditem.B08, value); } }
        public string B09 { get { return Ditem.B09; } set { Ditem.B09 = SetPropValue("B09", Ditem.B09, value); } }
        public string B10 { get { return Ditem.B10; } set { Ditem.B10 = SetPropValue("B10", Ditem.B10, value); } }
        public string B11 { get { return Ditem.B11; } set { Ditem.B11 = SetPropValue("B11", Ditem.B11, value); } }
        public string B12 { get { return Ditem.B12; } set { Ditem.B12 = SetPropValue("B12", Ditem.B12, value); } }
        public string B13 { get { return Ditem.B13; } set { Ditem.B13 = SetPropValue("B13", Ditem.B13, value); } }
        public string B14 { get { return Ditem.B14; } set { Ditem.B14 = SetPropValue("B14", Ditem.B14, value); } }
        public string B15 { get { return Ditem.B15; } set { Ditem.B15 = SetPropValue("B15", Ditem.B15, value); } }
        public float? Z01 { get { return Ditem.Z01; } set { Ditem.Z01 = SetPropValue("Z01", Ditem.Z01, value); } }
        public float? Z02 { get { return Ditem.Z02; } set { Ditem.Z02 = SetPropValue("Z02", Ditem.Z02, value); } }
        public float? Z03 { get { return Ditem.Z03; } set { Ditem.Z03 = SetPropValue("Z03", Ditem.Z03, value); } }
        public float? Z04 { get { return Ditem.Z04; } set { Ditem.Z04 = SetPropValue("Z04", Ditem.Z04, value); } }
        public float? Z05 { get { return Ditem.Z05; } set { Ditem.Z05 = SetPropValue("Z05", Ditem.Z05, value); } }
        public float? Z06 { get { return Ditem.Z06; } set { Ditem.Z06 = SetPropValue("Z06", Ditem.Z06, value); } }
        public float? Z07 { get { return Ditem.Z07; } set { Ditem.Z07 = SetPropValue("Z07", Ditem.Z07, value); } }
        public float? Z08 { get { return Ditem.Z08; } set { Ditem.Z08 = SetPropValue("Z08", Ditem.Z08, value); } }
        public float? Z09 { get { return Ditem.Z09; } set { Ditem.Z09 = SetPropValue("Z09", Ditem.Z09, value); } }
        public float? Z10 { get { return Ditem.Z10; } set { Ditem.Z10 = SetPropValue("Z10", Ditem.Z10, value); } }
        public float? Z11 { get { return Ditem.Z11; } set { Ditem.Z11 = SetPropValue("Z11", Ditem.Z11, value); } }
        public float? Z12 { get { return Ditem.Z12; } set { Ditem.Z12 = SetPropValue("Z12", Ditem.Z12, value); } }
        public float? Z13 { get { return Ditem.Z13; } set { Ditem.Z13 = SetPropValue("Z13", Ditem.Z13, value); } }
        public float? Z14 { get { return Ditem.Z14; } set { Ditem.Z14 = SetPropValue("Z14", Ditem.Z14, value); } }
        public float? Z15 { get { return Ditem.Z15; } set { Ditem.Z15 = SetPropValue("Z15", Ditem.Z15, value); } }
        public string Frei10 { get { return Ditem.Frei10; } set { Ditem.Frei10 = SetPropValue("Frei10", Ditem.Frei10, value); } }
        public string Frei11 { get { return Ditem.Frei11; } set { Ditem.Frei11 = SetPropValue("Frei11", Ditem.Frei11, value); } }
        public string Frei12 { get { return Ditem.Frei12; } set { Ditem.Frei12 = SetPropValue("Frei12", Ditem.Frei12, value); } }
        public string Frei13 { get { return Ditem.Frei13; } set { Ditem.Frei13 = SetPropValue("Frei13", Ditem.Frei13, value); } }
        public string Frei14 { get { return Ditem.Frei14; } set { Ditem.Frei14 = SetPropValue("Frei14", Ditem.Frei14, value); } }
        public string Frei15 { get { return Ditem.Frei15; } set { Ditem.Frei15 = SetPropValue("Frei15", Ditem.Frei15, value); } }
        /// <summary>
        /// InternalCheckValue accepts an Hdbdatum only if its year is 1940 or later, the same bound
        /// used for Datum and Frist.
        /// </summary>
        public System.DateTime? Hdbdatum { get { return Ditem.Hdbdatum; } set { Ditem.Hdbdatum = SetPropValue("Hdbdatum", Ditem.Hdbdatum, value); } }
        public string Hdbstatus { get { return Ditem.Hdbstatus; } set { Ditem.Hdbstatus = SetPropValue("Hdbstatus", Ditem.Hdbstatus, value); } }
        public string Hdberrmess { get { return Ditem.Hdberrmess; } set { Ditem.Hdberrmess = SetPropValue("Hdberrmess", Ditem.Hdberrmess, value); } }
        /// <summary>
        /// Fills one field from the reader column at index, chosen by the name that CheckPrefix
        /// returns for propName. Matched columns are written to Ditem directly, bypassing
        /// SetPropValue, and return true; unmatched names go to the base. The reader helper follows
        /// the field type, for example an EM_CO2 column at index 7 becomes Ditem.Em_co2 =
        /// reader.ReadFloatValue(7).
        /// </summary>
        public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
        {
            // All case labels are upper case, so a column matches here only when CheckPrefix
            // yields exactly that spelling; any other name reaches the default branch.
            switch (CheckPrefix(propName))
            {
// String columns are read with WNExtensions.ReadStringValue called as a static method, while
// numeric and date columns use the reader extension-call form.
case "OBJEKT": Ditem.Objekt = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FEUERSTAETTE": Ditem.Feuerstaette = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
// Date columns (DATUM, FRIST, HDBDATUM) are read with TryGetDateTime into nullable DateTime
// fields.
case "DATUM": Ditem.Datum = reader.TryGetDateTime(index); return true;
case "PRUEFER": Ditem.Pruefer = reader.ReadIntValue(index); return true;
case "BELASTUNG": Ditem.Belastung = reader.ReadFloatValue(index); return true;
case "ART": Ditem.Art = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "EM_ABGASTEMP": Ditem.Em_abgastemp = reader.ReadFloatValue(index); return true;
case "EM_HEIZRAUMTEMP": Ditem.Em_heizraumtemp = reader.ReadFloatValue(index); return true;
case "EM_CO2": Ditem.Em_co2 = reader.ReadFloatValue(index); return true;
// Russ values and EINHEIT are read as short, matching the short? properties; MESSGERAET, PRUEFER,
// LASTCHANGEID and PDFID are read as int.
case "EM_RUSSZAHL": Ditem.Em_russzahl = reader.ReadShortValue(index); return true;
case "EM_STAUBGEHALT": Ditem.Em_staubgehalt = reader.ReadFloatValue(index); return true;
case "EM_O2": Ditem.Em_o2 = reader.ReadFloatValue(index); return true;
case "OELFREIHEIT": Ditem.Oelfreiheit = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "NOTIZ": Ditem.Notiz = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "EM_H2OTEMP": Ditem.Em_h2otemp = reader.ReadFloatValue(index); return true;
case "EM_DRUCK": Ditem.Em_druck = reader.ReadFloatValue(index); return true;
case "EM_CO": Ditem.Em_co = reader.ReadFloatValue(index); return true;
case "EM_NOX": Ditem.Em_nox = reader.ReadFloatValue(index); return true;
case "EM_COUNVERD": Ditem.Em_counverd = reader.ReadFloatValue(index); return true;
case "EM_NOUNVERD": Ditem.Em_nounverd = reader.ReadFloatValue(index); return true;
case "OK": Ditem.Ok = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI1": Ditem.Frei1 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI2": Ditem.Frei2 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI3": Ditem.Frei3 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI4": Ditem.Frei4 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI5": Ditem.Frei5 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI6": Ditem.Frei6 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI7": Ditem.Frei7 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI8": Ditem.Frei8 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI9": Ditem.Frei9 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "ANLASS": Ditem.Anlass = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "KESSELDICHT": Ditem.Kesseldicht = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "REGELUNG": Ditem.Regelung = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "HEIZFLAECHE": Ditem.Heizflaeche = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "ZUENDVORGANG": Ditem.Zuendvorgang = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "RAUCHGASKLAPPE": Ditem.Rauchgasklappe = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "EXPLKLAPPE": Ditem.Explklappe = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "RUSSBELAG": Ditem.Russbelag = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "STROEMUNG": Ditem.Stroemung = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "SCHIKANE": Ditem.Schikane = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "BELUEFTUNG": Ditem.Belueftung = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "ENTLUEFTUNG": Ditem.Entlueftung = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "ROST": Ditem.Rost = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "BRENNSTOFFOK": Ditem.Brennstoffok = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "LRG": Ditem.Lrg = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "PROGRAMM": Ditem.Programm = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "ZUSATZEINR": Ditem.Zusatzeinr = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "MESSGERAET1": Ditem.Messgeraet1 = reader.ReadIntValue(index); return true;
case "MESSGERAET2": Ditem.Messgeraet2 = reader.ReadIntValue(index); return true;
case "MESSGERAET3": Ditem.Messgeraet3 = reader.ReadIntValue(index); return true;
case "VERLUST": Ditem.Verlust = reader.ReadFloatValue(index); return true;
case "VERLUSTMANUELL": Ditem.Verlustmanuell = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "VERBRAUCH": Ditem.Verbrauch = reader.ReadFloatValue(index); return true;
case "STRAHLUNG_JN": Ditem.Strahlung_jn = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "O2_BEZUG": Ditem.O2_bezug = reader.ReadFloatValue(index); return true;
case "RUSS1": Ditem.Russ1 = reader.ReadShortValue(index); return true;
case "RUSS2": Ditem.Russ2 = reader.ReadShortValue(index); return true;
case "RUSS3": Ditem.Russ3 = reader.ReadShortValue(index); return true;
case "EINHEIT": Ditem.Einheit = reader.ReadShortValue(index); return true;
case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
case "STRINGFELD": Ditem.Stringfeld = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FRIST": Ditem.Frist = reader.TryGetDateTime(index); return true;
case "TL_ABGASTEMP": Ditem.Tl_abgastemp = reader.ReadFloatValue(index); return true;
case "TL_HEIZRAUMTEMP": Ditem.Tl_heizraumtemp = reader.ReadFloatValue(index); return true;
case "TL_CO2": Ditem.Tl_co2 = reader.ReadFloatValue(index); return true;
case "TL_O2": Ditem.Tl_o2 = reader.ReadFloatValue(index); return true;
case "TL_DRUCK": Ditem.Tl_druck = reader.ReadFloatValue(index); return true;
case "TL_CO": Ditem.Tl_co = reader.ReadFloatValue(index); return true;
case "TL_NOX": Ditem.Tl_nox = reader.ReadFloatValue(index); return true;
case "TL_COUNVERD": Ditem.Tl_counverd = reader.ReadFloatValue(index); return true;
case "TL_NOUNVERD": Ditem.Tl_nounverd = reader.ReadFloatValue(index); return true;
case "TL_VERLUST": Ditem.Tl_verlust = reader.ReadFloatValue(index); return true;
case "TL_H2OTEMP": Ditem.Tl_h2otemp = reader.ReadFloatValue(index); return true;
case "SICHERHEITOK": Ditem.Sicherheitok = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "VERBINDUNGSSTKOK": Ditem.Verbindungsstkok = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "ARCHIVID": Ditem.Archivid = reader.ReadShortValue(index); return true;
case "PDFID": Ditem.Pdfid = reader.ReadIntValue(index); return true;
// The only place in this class where Fs_zug gets a value, since its property has no setter.
case "FS_ZUG": Ditem.Fs_zug = reader.ReadFloatValue(index); return true;
case "B01": Ditem.B01 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B02": Ditem.B02 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B03": Ditem.B03 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B04": Ditem.B04 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B05": Ditem.B05 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B06": Ditem.B06 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B07": Ditem.B07 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B08": Ditem.B08 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B09": Ditem.B09 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B10": Ditem.B10 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B11": Ditem.B11 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B12": Ditem.B12 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B13": Ditem.B13 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B14": Ditem.B14 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "B15": Ditem.B15 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "Z01": Ditem.Z01 = reader.ReadFloatValue(index); return true;
case "Z02": Ditem.Z02 = reader.ReadFloatValue(index); return true;
case "Z03": Ditem.Z03 = reader.ReadFloatValue(index); return true;
case "Z04": Ditem.Z04 = reader.ReadFloatValue(index); return true;
case "Z05": Ditem.Z05 = reader.ReadFloatValue(index); return true;
case "Z06": Ditem.Z06 = reader.ReadFloatValue(index); return true;
case "Z07": Ditem.Z07 = reader.ReadFloatValue(index); return true;
case "Z08": Ditem.Z08 = reader.ReadFloatValue(index); return true;
case "Z09": Ditem.Z09 = reader.ReadFloatValue(index); return true;
case "Z10": Ditem.Z10 = reader.ReadFloatValue(index); return true;
case "Z11": Ditem.Z11 = reader.ReadFloatValue(index); return true;
case "Z12": Ditem.Z12 = reader.ReadFloatValue(index); return true;
case "Z13": Ditem.Z13 = reader.ReadFloatValue(index); return true;
case "Z14": Ditem.Z14 = reader.ReadFloatValue(index); return true;
case "Z15": Ditem.Z15 = reader.ReadFloatValue(index); return true;
case "FREI10": Ditem.Frei10 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI11": Ditem.Frei11 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI12": Ditem.Frei12 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI13": Ditem.Frei13 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI14": Ditem.Frei14 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "FREI15": Ditem.Frei15 = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "HDBDATUM": Ditem.Hdbdatum = reader.TryGetDateTime(index); return true;
case "HDBSTATUS": Ditem.Hdbstatus = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
case "HDBERRMESS": Ditem.Hdberrmess = LorleVel.WNExtensions.ReadStringValue(reader, index); return true;
                // Columns this switch does not know, such as an id column, are left to the base
                // implementation, whose return value is passed on.
                default: return base.LoadProperty(reader, propName, index);
            }
        }

        /// <summary>
        /// Returns whether value is allowed for paramName. The name is upper-cased first, so
        /// "Datum" and "DATUM" reach the same case. Any exception from a conversion is turned into
        /// false, for example Belastung "abc" throws FormatException and yields false, while "150"
        /// converts to 150 and fails the range test.
        /// </summary>
        protected override bool InternalCheckValue(object value, string paramName)
        {
            try
            {
                // A null value passes every rule here, including the range and J/N/- checks, so
                // clearing a field is always accepted by this method.
                if (value == null)
                    return true;
                // The null check above runs first, so a null paramName with a non-null value
                // throws inside the try and returns false instead of propagating.
                switch (paramName.ToUpper())
                {
                    case "DATUM":
                        // A string is parsed with the current culture; a value of 1939-12-31 gives
                        // year 1939 and is rejected, and 1940-01-01 passes.
                        DateTime dat = Convert.ToDateTime(value);
                        return dat.Year >= 1940;
                    case "BELASTUNG":
                        // Bounds are inclusive: 0 and 100 pass, 100.5 and -0.1 fail.
                        double belast = Convert.ToDouble(value);
                        return belast >= 0 && belast <= 100;
                    case "EM_RUSSZAHL":
                        // Convert.ToInt16 rounds fractional input to the nearest even integer, so
                        // 10.4 becomes 10 and passes while 10.6 becomes 11 and fails; values
                        // beyond the short range throw OverflowException and yield false.
                        short ruzahl = Convert.ToInt16(value);
                        return ruzahl >= 0 && ruzahl <= 10;
                    // The static object.Equals compares strings by exact, case-sensitive content,
                    // so "j" or " J" fail, and a char 'J' is not equal to the string "J" and fails
                    // too.
                    case "OELFREIHEIT":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    // Same J/N/- rule as OELFREIHEIT; each flag case down to STRAHLUNG_JN repeats
                    // it unchanged.
                    case "OK":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "KESSELDICHT":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "REGELUNG":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "HEIZFLAECHE":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "ZUENDVORGANG":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "RAUCHGASKLAPPE":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "EXPLKLAPPE":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "STROEMUNG":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "SCHIKANE":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "BELUEFTUNG":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "ENTLUEFTUNG":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "ROST":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "BRENNSTOFFOK":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "LRG":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "PROGRAMM":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "ZUSATZEINR":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "VERLUSTMANUELL":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "STRAHLUNG_JN":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    // Same 0 to 10 rule and rounding behaviour as EM_RUSSZAHL, applied to each of
                    // the three Russ fields.
                    case "RUSS1":
                        short russ1 = Convert.ToInt16(value);
                        return russ1 >= 0 && russ1 <= 10;
                    case "RUSS2":
                        short russ2 = Convert.ToInt16(value);
                        return russ2 >= 0 && russ2 <= 10;
                    case "RUSS3":
                        short russ3 = Convert.ToInt16(value);
                        return russ3 >= 0 && russ3 <= 10;
                    // Same year-1940 lower bound as DATUM.
                    case "FRIST":
                        DateTime frist = Convert.ToDateTime(value);
                        return frist.Year >= 1940;
                    // SICHERHEITOK and VERBINDUNGSSTKOK use the same J/N/- rule as the earlier
                    // flags.
                    case "SICHERHEITOK":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    case "VERBINDUNGSSTKOK":
                        if (Equals(value, "J"))
                            return true;
                        if (Equals(value, "N"))
                            return true;
                        if (Equals(value, "-"))
                            return true;
                        return false;
                    // Same year-1940 lower bound as DATUM and FRIST.
                    case "HDBDATUM":
                        DateTime hdbdat = Convert.ToDateTime(value);
                        return hdbdat.Year >= 1940;
                    // Names without a case here, such as ART, NOTIZ, B01 or Z01, are judged only
                    // by the base check.
                    default: return base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                // Parse, cast and overflow failures from the conversions above all count as an
                // invalid value rather than an error for the caller.
                return false;
            }
        }

        /// <summary>
        /// Inverted view of Ok. The getter returns "J" only when Ok is exactly "N"; Ok values of
        /// "J", "-", null or anything else read as "N". The setter maps "J" to Ok "N" and every
        /// other input, including null and "-", to Ok "J". So with Ok "-" this reads "N", and
        /// writing that "N" back changes Ok to "J".
        /// </summary>
        public string MangelVorhanden
        {
            get
            {
                if ("N".Equals(Ok))
                    return "J";
                else
                    return "N";
            }
            set
            {
                // Goes through the Ok property, so the change passes SetPropValue like any other
                // Ok write.
                Ok = "J".Equals(value) ? "N" : "J";
            }
        }

        /// <summary>
        /// Interpolation formats Datum with the current culture, and a null Datum produces an empty
        /// string.
        /// </summary>
        public string GetChangeInfo()
        {
            return $"{Datum}";
        }

        /// <summary>
        /// Handler for the extra "#" values, created on first use by FieldHandler and bound to this
        /// record.
        /// </summary>
        MeldaVex.DBConnection.StringFeldHandler fieldHandler;
        /// <summary>
        /// Built lazily with this record, so SetValue and InternalGetValue work on the same handler
        /// instance for the life of the record.
        /// </summary>
        public MeldaVex.DBConnection.StringFeldHandler FieldHandler { get { if (fieldHandler == null) fieldHandler = new MeldaVex.DBConnection.StringFeldHandler(this); return fieldHandler; } }
        /// <summary>
        /// Names of the form "#key" or "#key" wrapped in double quotes address a key inside the
        /// string field instead of a property. The key is stored in the handler as
        /// value?.ToString(), so a null value stays null. After that, the handler's whole
        /// serialized text is written to Stringfeld through the base SetValue, which keeps the
        /// column in step with the handler.
        /// </summary>
        public override void SetValue(string paramName, object value)
        {
            // The quoted form starts with a double quote, not "#", so it needs this separate
            // branch; for the quoted name "#abc" (6 characters) Substring(2, 3) removes the
            // opening quote, the "#" and the closing quote, leaving "abc".
            if (paramName.StartsWith("\"#") && paramName.EndsWith("\""))
            {
                // The handler is updated before Stringfeld is rewritten, so the base write
                // receives text that already contains the new key value.
                FieldHandler.SetValue(paramName.Substring(2, paramName.Length - 3), value?.ToString());
                base.SetValue("Stringfeld", FieldHandler.StringFeld);
                return;
            }
            // Unquoted form: "#abc" becomes key "abc" via Substring(1).
            if (paramName.StartsWith("#"))
            {
                FieldHandler.SetValue(paramName.Substring(1), value?.ToString());
                base.SetValue("Stringfeld", FieldHandler.StringFeld);
                return;
            }
            // Any other name is treated as an ordinary property and handled by the base.
            base.SetValue(paramName, value);
        }
        /// <summary>
        /// Mirror of SetValue for reads: "#" names, quoted or not, are answered by the handler
        /// using the same key extraction, and propertyInfo is not used for them. All other names go
        /// to the base lookup.
        /// </summary>
        protected override object InternalGetValue(string paramName, System.Reflection.PropertyInfo propertyInfo)
        {
            if (paramName.StartsWith("\"#") && paramName.EndsWith("\""))
                return FieldHandler.GetValue(paramName.Substring(2, paramName.Length - 3));
            if (paramName.StartsWith("#"))
                return FieldHandler.GetValue(paramName.Substring(1));
            return base.InternalGetValue(paramName, propertyInfo);
        }
    }


}
