namespace QuaneNo.Base
{
    using System;
    using MeldaVex.DBConnection;

#nullable enable
    /// <summary>
    /// DataItem Objekt - MetaData:OBJEKT - Template Datebase.stg-ReadGenerate.st
    /// </summary>
    public class DiObjekt : DiId
    {
        /// <summary>
        /// Nummer MetaData:NUMMER/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Nummer
        {
            // Every property in this class is a plain auto-property. The setter stores any value
            // without a check, and each nullable property is null on a new instance until
            // something assigns it. Range, format and cross-field rules therefore have to live in
            // the code that fills or saves a DiObjekt.
            get;
            set;
        }

        /// <summary>
        /// Bewohner MetaData:BEWOHNER/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Bewohner
        {
            get;
            set;
        }

        /// <summary>
        /// Kunde MetaData:KUNDE/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Kunde
        {
            get;
            set;
        }

        /// <summary>
        /// Preisklasse MetaData:PREISKLASSE/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Preisklasse
        {
            // SMALLINT maps to short?, whose range is -32768 to 32767. An int must be cast
            // explicitly to fit, and in an unchecked context the cast wraps, so (short)40000
            // yields -25536. The same range applies to Firma, Modus, Geohoehe, Hk, Jahr, Fbjahr,
            // Fbintervall, Vonzeit, Biszeit and Wunschtag.
            get;
            set;
        }

        /// <summary>
        /// Bearbeitung MetaData:BEARBEITUNG/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Bearbeitung
        {
            // A DateTime carries no offset, only a Kind, and comparisons ignore Kind. Two values
            // set from different time zones therefore compare as plain clock readings. This
            // applies to every DateTime? property in this class.
            get;
            set;
        }

        /// <summary>
        /// Aliquot MetaData:ALIQUOT/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Aliquot
        {
            // Unlike the nullable properties, this bool cannot hold null, and a new instance
            // starts with false. Its attribute passes DataBaseTypes.Unknown where the others pass
            // nothing. Every BOOLEAN column in this class, from Abrechnen to Insketchchim, repeats
            // this pattern, so a new BOOLEAN column should keep both the plain bool and that
            // attribute argument.
            get;
            set;
        }

        /// <summary>
        /// Firma MetaData:FIRMA/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Firma
        {
            get;
            set;
        }

        /// <summary>
        /// Modus MetaData:MODUS/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Modus
        {
            get;
            set;
        }

        /// <summary>
        /// Kehrbuch MetaData:KEHRBUCH/R/none dbtyp:BLOB
        /// </summary>
        [DbProperty()]
        public string? Kehrbuch
        {
            // The column is documented as BLOB but the property is string?, so this class carries
            // the content only as text. Code that needs raw bytes must convert with an encoding it
            // chooses itself. Vereinbarung and Selektion are declared the same way.
            get;
            set;
        }

        /// <summary>
        /// Mitarbeiter MetaData:MITARBEITER/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Mitarbeiter
        {
            get;
            set;
        }

        /// <summary>
        /// Wegzeit MetaData:WEGZEIT/R/none dbtyp:REAL
        /// </summary>
        [DbProperty()]
        public float? Wegzeit
        {
            // REAL maps to float?, so Wegzeit keeps about seven significant digits, and Objgeb
            // does the same. Widening either to double gives no digits back that were lost on
            // assignment.
            get;
            set;
        }

        /// <summary>
        /// Pauschalbetrag MetaData:PAUSCHALBETRAG/R/none dbtyp:DOUBLE
        /// </summary>
        [DbProperty()]
        public double? Pauschalbetrag
        {
            // DOUBLE maps to double?, which is binary floating point, so amounts like 0.1 are not
            // exact. Adding 0.1 and 0.2 gives 0.30000000000000004, so round before comparing or
            // printing totals.
            get;
            set;
        }

        /// <summary>
        /// Abrechnen MetaData:ABRECHNEN/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Abrechnen
        {
            get;
            set;
        }

        /// <summary>
        /// Suchcode MetaData:SUCHCODE/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Suchcode
        {
            get;
            set;
        }

        /// <summary>
        /// Freitext MetaData:FREITEXT/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Freitext
        {
            get;
            set;
        }

        /// <summary>
        /// Baujahr MetaData:BAUJAHR/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Baujahr
        {
            get;
            set;
        }

        /// <summary>
        /// Geohoehe MetaData:GEOHOEHE/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Geohoehe
        {
            get;
            set;
        }

        /// <summary>
        /// Objekttyp MetaData:OBJEKTTYP/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Objekttyp
        {
            get;
            set;
        }

        /// <summary>
        /// Besitzer MetaData:BESITZER/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Besitzer
        {
            get;
            set;
        }

        /// <summary>
        /// Objgeb MetaData:OBJGEB/R/none dbtyp:REAL
        /// </summary>
        [DbProperty()]
        public float? Objgeb
        {
            get;
            set;
        }

        /// <summary>
        /// Kehrkarte MetaData:KEHRKARTE/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Kehrkarte
        {
            get;
            set;
        }

        /// <summary>
        /// Text MetaData:TEXT/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Text
        {
            // This property is named Text, which is also the dbtyp of many other columns here.
            // Searches for TEXT in these comments will therefore hit both the type and this
            // column.
            get;
            set;
        }

        /// <summary>
        /// Aufnahme MetaData:AUFNAHME/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Aufnahme
        {
            get;
            set;
        }

        /// <summary>
        /// Jahresabschluss MetaData:JAHRESABSCHLUSS/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Jahresabschluss
        {
            get;
            set;
        }

        /// <summary>
        /// Route MetaData:ROUTE/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Route
        {
            get;
            set;
        }

        /// <summary>
        /// Quittierung MetaData:QUITTIERUNG/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Quittierung
        {
            get;
            set;
        }

        /// <summary>
        /// Gemeindenr MetaData:GEMEINDENR/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Gemeindenr
        {
            get;
            set;
        }

        /// <summary>
        /// Drucktermine MetaData:DRUCKTERMINE/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Drucktermine
        {
            get;
            set;
        }

        /// <summary>
        /// Feuerbeschau MetaData:FEUERBESCHAU/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Feuerbeschau
        {
            get;
            set;
        }

        /// <summary>
        /// Messung MetaData:MESSUNG/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Messung
        {
            get;
            set;
        }

        /// <summary>
        /// Vereinbarung MetaData:VEREINBARUNG/R/none dbtyp:BLOB
        /// </summary>
        [DbProperty()]
        public string? Vereinbarung
        {
            get;
            set;
        }

        /// <summary>
        /// Druckkehrtermine MetaData:DRUCKKEHRTERMINE/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Druckkehrtermine
        {
            get;
            set;
        }

        /// <summary>
        /// Hk MetaData:HK/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Hk
        {
            get;
            set;
        }

        /// <summary>
        /// Aktiviert MetaData:AKTIVIERT/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Aktiviert
        {
            get;
            set;
        }

        /// <summary>
        /// Jahr MetaData:JAHR/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Jahr
        {
            get;
            set;
        }

        /// <summary>
        /// Sammelnr MetaData:SAMMELNR/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Sammelnr
        {
            get;
            set;
        }

        /// <summary>
        /// Kehrkunde MetaData:KEHRKUNDE/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Kehrkunde
        {
            get;
            set;
        }

        /// <summary>
        /// Vonzeit MetaData:VONZEIT/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Vonzeit
        {
            // Vonzeit and Biszeit are independent columns. Nothing here keeps Vonzeit at or below
            // Biszeit, and either one may be null while the other is set.
            get;
            set;
        }

        /// <summary>
        /// Biszeit MetaData:BISZEIT/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Biszeit
        {
            get;
            set;
        }

        /// <summary>
        /// Outlookid MetaData:OUTLOOKID/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Outlookid
        {
            get;
            set;
        }

        /// <summary>
        /// Objektart MetaData:OBJEKTART/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Objektart
        {
            get;
            set;
        }

        /// <summary>
        /// Peradresse MetaData:PERADRESSE/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Peradresse
        {
            get;
            set;
        }

        /// <summary>
        /// Internebezeichnung MetaData:INTERNEBEZEICHNUNG/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Internebezeichnung
        {
            get;
            set;
        }

        /// <summary>
        /// Ktmail MetaData:KTMAIL/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Ktmail
        {
            get;
            set;
        }

        /// <summary>
        /// Lastchangeid MetaData:LASTCHANGEID/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Lastchangeid
        {
            get;
            set;
        }

        /// <summary>
        /// Stringfeld MetaData:STRINGFELD/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Stringfeld
        {
            get;
            set;
        }

        /// <summary>
        /// Letztekehrung MetaData:LETZTEKEHRUNG/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztekehrung
        {
            get;
            set;
        }

        /// <summary>
        /// Statusid MetaData:STATUSID/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Statusid
        {
            get;
            set;
        }

        /// <summary>
        /// Route2 MetaData:ROUTE2/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Route2
        {
            // Route2 and Route3 are independent of Route, and Mitarbeiter2 and Mitarbeiter3 are
            // independent of Mitarbeiter. Any of them may be set while the first one is null.
            get;
            set;
        }

        /// <summary>
        /// Route3 MetaData:ROUTE3/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Route3
        {
            get;
            set;
        }

        /// <summary>
        /// Mitarbeiter2 MetaData:MITARBEITER2/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Mitarbeiter2
        {
            get;
            set;
        }

        /// <summary>
        /// Mitarbeiter3 MetaData:MITARBEITER3/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Mitarbeiter3
        {
            get;
            set;
        }

        /// <summary>
        /// Kennfarbe MetaData:KENNFARBE/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Kennfarbe
        {
            get;
            set;
        }

        /// <summary>
        /// Fbjahr MetaData:FBJAHR/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Fbjahr
        {
            get;
            set;
        }

        /// <summary>
        /// Fbart MetaData:FBART/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Fbart
        {
            get;
            set;
        }

        /// <summary>
        /// Fbintervall MetaData:FBINTERVALL/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Fbintervall
        {
            get;
            set;
        }

        /// <summary>
        /// Gwz1 MetaData:GWZ1/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Gwz1
        {
            get;
            set;
        }

        /// <summary>
        /// Gwz2 MetaData:GWZ2/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Gwz2
        {
            get;
            set;
        }

        /// <summary>
        /// Gwz3 MetaData:GWZ3/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Gwz3
        {
            get;
            set;
        }

        /// <summary>
        /// Letztertermin1 MetaData:LETZTERTERMIN1/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin1
        {
            // Letztertermin1 to Letztertermin7 are seven separate columns. The class keeps no
            // order among them, and a higher-numbered one may be set while a lower one is null, so
            // readers must not assume the filled ones are contiguous.
            get;
            set;
        }

        /// <summary>
        /// Letztertermin2 MetaData:LETZTERTERMIN2/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin2
        {
            get;
            set;
        }

        /// <summary>
        /// Letztertermin3 MetaData:LETZTERTERMIN3/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin3
        {
            get;
            set;
        }

        /// <summary>
        /// Letztertermin4 MetaData:LETZTERTERMIN4/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin4
        {
            get;
            set;
        }

        /// <summary>
        /// Letztertermin5 MetaData:LETZTERTERMIN5/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin5
        {
            get;
            set;
        }

        /// <summary>
        /// Letztertermin6 MetaData:LETZTERTERMIN6/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin6
        {
            get;
            set;
        }

        /// <summary>
        /// Letztertermin7 MetaData:LETZTERTERMIN7/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Letztertermin7
        {
            get;
            set;
        }

        /// <summary>
        /// Selektion MetaData:SELEKTION/R/none dbtyp:BLOB
        /// </summary>
        [DbProperty()]
        public string? Selektion
        {
            get;
            set;
        }

        /// <summary>
        /// B01 MetaData:B01/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B01
        {
            // B01 to B15, Z01 to Z15 and Frei1 to Frei15 are fixed sets of slots. Each slot is its
            // own property and column, so another slot needs both a new property and a new column.
            get;
            set;
        }

        /// <summary>
        /// B02 MetaData:B02/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B02
        {
            get;
            set;
        }

        /// <summary>
        /// B03 MetaData:B03/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B03
        {
            get;
            set;
        }

        /// <summary>
        /// B04 MetaData:B04/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B04
        {
            get;
            set;
        }

        /// <summary>
        /// B05 MetaData:B05/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B05
        {
            get;
            set;
        }

        /// <summary>
        /// B06 MetaData:B06/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B06
        {
            get;
            set;
        }

        /// <summary>
        /// B07 MetaData:B07/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B07
        {
            get;
            set;
        }

        /// <summary>
        /// B08 MetaData:B08/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B08
        {
            get;
            set;
        }

        /// <summary>
        /// B09 MetaData:B09/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B09
        {
            get;
            set;
        }

        /// <summary>
        /// B10 MetaData:B10/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B10
        {
            get;
            set;
        }

        /// <summary>
        /// B11 MetaData:B11/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B11
        {
            get;
            set;
        }

        /// <summary>
        /// B12 MetaData:B12/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B12
        {
            get;
            set;
        }

        /// <summary>
        /// B13 MetaData:B13/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B13
        {
            get;
            set;
        }

        /// <summary>
        /// B14 MetaData:B14/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B14
        {
            get;
            set;
        }

        /// <summary>
        /// B15 MetaData:B15/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? B15
        {
            get;
            set;
        }

        /// <summary>
        /// Z01 MetaData:Z01/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z01
        {
            // The column is documented as DECIMAL, yet the property is float?, so every value held
            // here has single precision and keeps about seven significant digits. For example,
            // 1234567.89 is stored as 1234567.875. Z02 through Z15 follow the same rule, so sums
            // or comparisons over these fields can differ from the exact column value.
            get;
            set;
        }

        /// <summary>
        /// Z02 MetaData:Z02/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z02
        {
            get;
            set;
        }

        /// <summary>
        /// Z03 MetaData:Z03/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z03
        {
            get;
            set;
        }

        /// <summary>
        /// Z04 MetaData:Z04/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z04
        {
            get;
            set;
        }

        /// <summary>
        /// Z05 MetaData:Z05/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z05
        {
            get;
            set;
        }

        /// <summary>
        /// Z06 MetaData:Z06/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z06
        {
            get;
            set;
        }

        /// <summary>
        /// Z07 MetaData:Z07/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z07
        {
            get;
            set;
        }

        /// <summary>
        /// Z08 MetaData:Z08/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z08
        {
            get;
            set;
        }

        /// <summary>
        /// Z09 MetaData:Z09/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z09
        {
            get;
            set;
        }

        /// <summary>
        /// Z10 MetaData:Z10/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z10
        {
            get;
            set;
        }

        /// <summary>
        /// Z11 MetaData:Z11/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z11
        {
            get;
            set;
        }

        /// <summary>
        /// Z12 MetaData:Z12/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z12
        {
            get;
            set;
        }

        /// <summary>
        /// Z13 MetaData:Z13/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z13
        {
            get;
            set;
        }

        /// <summary>
        /// Z14 MetaData:Z14/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z14
        {
            get;
            set;
        }

        /// <summary>
        /// Z15 MetaData:Z15/R/none dbtyp:DECIMAL
        /// </summary>
        [DbProperty()]
        public float? Z15
        {
            get;
            set;
        }

        /// <summary>
        /// Frei1 MetaData:FREI1/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei1
        {
            get;
            set;
        }

        /// <summary>
        /// Frei2 MetaData:FREI2/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei2
        {
            get;
            set;
        }

        /// <summary>
        /// Frei3 MetaData:FREI3/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei3
        {
            get;
            set;
        }

        /// <summary>
        /// Frei4 MetaData:FREI4/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei4
        {
            get;
            set;
        }

        /// <summary>
        /// Frei5 MetaData:FREI5/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei5
        {
            get;
            set;
        }

        /// <summary>
        /// Frei6 MetaData:FREI6/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei6
        {
            get;
            set;
        }

        /// <summary>
        /// Frei7 MetaData:FREI7/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei7
        {
            get;
            set;
        }

        /// <summary>
        /// Frei8 MetaData:FREI8/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei8
        {
            get;
            set;
        }

        /// <summary>
        /// Frei9 MetaData:FREI9/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei9
        {
            get;
            set;
        }

        /// <summary>
        /// Frei10 MetaData:FREI10/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei10
        {
            get;
            set;
        }

        /// <summary>
        /// Frei11 MetaData:FREI11/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei11
        {
            get;
            set;
        }

        /// <summary>
        /// Frei12 MetaData:FREI12/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei12
        {
            get;
            set;
        }

        /// <summary>
        /// Frei13 MetaData:FREI13/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei13
        {
            get;
            set;
        }

        /// <summary>
        /// Frei14 MetaData:FREI14/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei14
        {
            get;
            set;
        }

        /// <summary>
        /// Frei15 MetaData:FREI15/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Frei15
        {
            get;
            set;
        }

        /// <summary>
        /// Subdir MetaData:SUBDIR/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Subdir
        {
            get;
            set;
        }

        /// <summary>
        /// Subdircreated MetaData:SUBDIRCREATED/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Subdircreated
        {
            // Subdircreated is typed string? like Subdir, so whatever it records is kept as text
            // and is not parsed or checked by this class.
            get;
            set;
        }

        /// <summary>
        /// Kehrplanankunde MetaData:KEHRPLANANKUNDE/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Kehrplanankunde
        {
            get;
            set;
        }

        /// <summary>
        /// Terminanmerkung MetaData:TERMINANMERKUNG/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Terminanmerkung
        {
            get;
            set;
        }

        /// <summary>
        /// Kehrplantext MetaData:KEHRPLANTEXT/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Kehrplantext
        {
            get;
            set;
        }

        /// <summary>
        /// Wunschtag MetaData:WUNSCHTAG/R/none dbtyp:SMALLINT
        /// </summary>
        [DbProperty()]
        public short? Wunschtag
        {
            get;
            set;
        }

        /// <summary>
        /// Bezirkskennziffer MetaData:BEZIRKSKENNZIFFER/R/none dbtyp:INTEGER
        /// </summary>
        [DbProperty()]
        public int? Bezirkskennziffer
        {
            get;
            set;
        }

        /// <summary>
        /// Gwrcode MetaData:GWRCODE/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Gwrcode
        {
            get;
            set;
        }

        /// <summary>
        /// Mitarbeiternotiz MetaData:MITARBEITERNOTIZ/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Mitarbeiternotiz
        {
            get;
            set;
        }

        /// <summary>
        /// Bestelldatum MetaData:BESTELLDATUM/R/none dbtyp:DATETIME
        /// </summary>
        [DbProperty()]
        public DateTime? Bestelldatum
        {
            get;
            set;
        }

        /// <summary>
        /// Bestellung1 MetaData:BESTELLUNG1/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Bestellung1
        {
            get;
            set;
        }

        /// <summary>
        /// Bestellung2 MetaData:BESTELLUNG2/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Bestellung2
        {
            get;
            set;
        }

        /// <summary>
        /// Bestellung3 MetaData:BESTELLUNG3/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Bestellung3
        {
            get;
            set;
        }

        /// <summary>
        /// Bestellung4 MetaData:BESTELLUNG4/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Bestellung4
        {
            get;
            set;
        }

        /// <summary>
        /// Agwrobjnr MetaData:AGWROBJNR/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Agwrobjnr
        {
            get;
            set;
        }

        /// <summary>
        /// Agwrsubcode MetaData:AGWRSUBCODE/R/none dbtyp:TEXT
        /// </summary>
        [DbProperty()]
        public string? Agwrsubcode
        {
            get;
            set;
        }

        /// <summary>
        /// Insketchchim MetaData:INSKETCHCHIM/R/none dbtyp:BOOLEAN
        /// </summary>
        [DbProperty(DataBaseTypes.Unknown)]
        public bool Insketchchim
        {
            get;
            set;
        }

        /// <summary>
        /// Latitude MetaData:LATITUDE/R/none dbtyp:DOUBLE
        /// </summary>
        [DbProperty()]
        public double? Latitude
        {
            // The setter accepts any double, including NaN and values outside -90 to 90. Latitude
            // and Longitude are set independently, so one can be null while the other holds a
            // value.
            get;
            set;
        }

        /// <summary>
        /// Longitude MetaData:LONGITUDE/R/none dbtyp:DOUBLE
        /// </summary>
        [DbProperty()]
        public double? Longitude
        {
            get;
            set;
        }
    }
#nullable restore
}
