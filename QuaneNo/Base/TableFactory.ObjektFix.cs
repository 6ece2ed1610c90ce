/*
 * Builds a TableDescription for the OBJEKT table. It holds a SELECT over the table's columns and
 * INSERT, UPDATE and DELETE statements that take their values from @-placeholders. After the
 * statements are set, the method registers one typed SqlParameterData per placeholder, in the
 * order of the INSERT column list. It then sets ParameterCreated and returns the object. The SQL
 * text and the parameter list are tied together only by name. A column that is added, renamed or
 * removed must therefore change in the SELECT, the INSERT column and VALUES lists, the UPDATE SET
 * list and the Parameters list together.
 */
using System;
using MeldaVex.DBConnection;

namespace QuaneNo.Base {
	public partial class TableFactory {
		/// <summary>
		/// Erstelle eine TableDescription für die Klasse Objekt.
		/// </summary>
		public static TableDescription GetTableObjektFix() {
			// Each call creates a new description, so changes a caller makes to it do not reach
			// later calls. The constructor gets "Objekt" while every statement names the table
			// OBJEKT. The SELECT has no WHERE clause and reads all rows. UPDATE and DELETE find
			// their row by NUMMER alone. The UPDATE also sets NUMMER=@Nummer, which writes back
			// the value it matched on: with @Nummer = "A123" the row whose NUMMER is 'A123' is
			// updated and keeps 'A123'. This statement therefore never changes a key.
			// AutoGenerateChangeSql is switched on alongside the explicit statements.
			var td = new TableDescription("Objekt") {
				SqlSelect = @"SELECT NUMMER, ID, BEWOHNER, KUNDE, PREISKLASSE, BEARBEITUNG, ALIQUOT, FIRMA, MODUS, KEHRBUCH, MITARBEITER, WEGZEIT, PAUSCHALBETRAG, ABRECHNEN, SUCHCODE, FREITEXT, BAUJAHR, GEOHOEHE, OBJEKTTYP, BESITZER, OBJGEB, KEHRKARTE, TEXT, AUFNAHME, JAHRESABSCHLUSS, ROUTE, QUITTIERUNG, GEMEINDENR, DRUCKTERMINE, FEUERBESCHAU, MESSUNG, VEREINBARUNG, DRUCKKEHRTERMINE, HK, AKTIVIERT, JAHR, SAMMELNR, KEHRKUNDE, VONZEIT, BISZEIT, OUTLOOKID, OBJEKTART, PERADRESSE, INTERNEBEZEICHNUNG, KTMAIL, LASTCHANGEID, STRINGFELD, LETZTEKEHRUNG, STATUSID, ROUTE2, ROUTE3, MITARBEITER2, MITARBEITER3, KENNFARBE, FBJAHR, FBART, FBINTERVALL, GWZ1, GWZ2, GWZ3, LETZTERTERMIN1, LETZTERTERMIN2, LETZTERTERMIN3, LETZTERTERMIN4, LETZTERTERMIN5, LETZTERTERMIN6, LETZTERTERMIN7, SELEKTION, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, SUBDIR, SUBDIRCREATED, KEHRPLANANKUNDE, TERMINANMERKUNG, KEHRPLANTEXT, WUNSCHTAG, BEZIRKSKENNZIFFER, GWRCODE, MITARBEITERNOTIZ, BESTELLDATUM, BESTELLUNG1, BESTELLUNG2, BESTELLUNG3, BESTELLUNG4, AGWROBJNR, AGWRSUBCODE, INSKETCHCHIM, LATITUDE, LONGITUDE
							FROM OBJEKT",
				SqlInsert = @"INSERT INTO OBJEKT (
							NUMMER, ID, BEWOHNER, KUNDE, PREISKLASSE, BEARBEITUNG, ALIQUOT, FIRMA, MODUS, KEHRBUCH, MITARBEITER, WEGZEIT, PAUSCHALBETRAG, ABRECHNEN, SUCHCODE, FREITEXT, BAUJAHR, GEOHOEHE, OBJEKTTYP, BESITZER, OBJGEB, KEHRKARTE, TEXT, AUFNAHME, JAHRESABSCHLUSS, ROUTE, QUITTIERUNG, GEMEINDENR, DRUCKTERMINE, FEUERBESCHAU, MESSUNG, VEREINBARUNG, DRUCKKEHRTERMINE, HK, AKTIVIERT, JAHR, SAMMELNR, KEHRKUNDE, VONZEIT, BISZEIT, OUTLOOKID, OBJEKTART, PERADRESSE, INTERNEBEZEICHNUNG, KTMAIL, LASTCHANGEID, STRINGFELD, LETZTEKEHRUNG, STATUSID, ROUTE2, ROUTE3, MITARBEITER2, MITARBEITER3, KENNFARBE, FBJAHR, FBART, FBINTERVALL, GWZ1, GWZ2, GWZ3, LETZTERTERMIN1, LETZTERTERMIN2, LETZTERTERMIN3, LETZTERTERMIN4, LETZTERTERMIN5, LETZTERTERMIN6, LETZTERTERMIN7, SELEKTION, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, SUBDIR, SUBDIRCREATED, KEHRPLANANKUNDE, TERMINANMERKUNG, KEHRPLANTEXT, WUNSCHTAG, BEZIRKSKENNZIFFER, GWRCODE, MITARBEITERNOTIZ, BESTELLDATUM, BESTELLUNG1, BESTELLUNG2, BESTELLUNG3, BESTELLUNG4, AGWROBJNR, AGWRSUBCODE, INSKETCHCHIM, LATITUDE, LONGITUDE)
							VALUES (
							@Nummer, @Id, @Bewohner, @Kunde, @Preisklasse, @Bearbeitung, @Aliquot, @Firma, @Modus, @Kehrbuch, @Mitarbeiter, @Wegzeit, @Pauschalbetrag, @Abrechnen, @Suchcode, @Freitext, @Baujahr, @Geohoehe, @Objekttyp, @Besitzer, @Objgeb, @Kehrkarte, @Text, @Aufnahme, @Jahresabschluss, @Route, @Quittierung, @Gemeindenr, @Drucktermine, @Feuerbeschau, @Messung, @Vereinbarung, @Druckkehrtermine, @Hk, @Aktiviert, @Jahr, @Sammelnr, @Kehrkunde, @Vonzeit, @Biszeit, @Outlookid, @Objektart, @Peradresse, @Internebezeichnung, @Ktmail, @Lastchangeid, @Stringfeld, @Letztekehrung, @Statusid, @Route2, @Route3, @Mitarbeiter2, @Mitarbeiter3, @Kennfarbe, @Fbjahr, @Fbart, @Fbintervall, @Gwz1, @Gwz2, @Gwz3, @Letztertermin1, @Letztertermin2, @Letztertermin3, @Letztertermin4, @Letztertermin5, @Letztertermin6, @Letztertermin7, @Selektion, @B01, @B02, @B03, @B04, @B05, @B06, @B07, @B08, @B09, @B10, @B11, @B12, @B13, @B14, @B15, @Z01, @Z02, @Z03, @Z04, @Z05, @Z06, @Z07, @Z08, @Z09, @Z10, @Z11, @Z12, @Z13, @Z14, @Z15, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Frei6, @Frei7, @Frei8, @Frei9, @Frei10, @Frei11, @Frei12, @Frei13, @Frei14, @Frei15, @Subdir, @Subdircreated, @Kehrplanankunde, @Terminanmerkung, @Kehrplantext, @Wunschtag, @Bezirkskennziffer, @Gwrcode, @Mitarbeiternotiz, @Bestelldatum, @Bestellung1, @Bestellung2, @Bestellung3, @Bestellung4, @Agwrobjnr, @Agwrsubcode, @Insketchchim, @Latitude, @Longitude)",
				SqlUpdate = @"UPDATE OBJEKT SET
							NUMMER=@Nummer, ID=@Id, BEWOHNER=@Bewohner, KUNDE=@Kunde, PREISKLASSE=@Preisklasse, BEARBEITUNG=@Bearbeitung, ALIQUOT=@Aliquot, FIRMA=@Firma, MODUS=@Modus, KEHRBUCH=@Kehrbuch, MITARBEITER=@Mitarbeiter, WEGZEIT=@Wegzeit, PAUSCHALBETRAG=@Pauschalbetrag, ABRECHNEN=@Abrechnen, SUCHCODE=@Suchcode, FREITEXT=@Freitext, BAUJAHR=@Baujahr, GEOHOEHE=@Geohoehe, OBJEKTTYP=@Objekttyp, BESITZER=@Besitzer, OBJGEB=@Objgeb, KEHRKARTE=@Kehrkarte, TEXT=@Text, AUFNAHME=@Aufnahme, JAHRESABSCHLUSS=@Jahresabschluss, ROUTE=@Route, QUITTIERUNG=@Quittierung, GEMEINDENR=@Gemeindenr, DRUCKTERMINE=@Drucktermine, FEUERBESCHAU=@Feuerbeschau, MESSUNG=@Messung, VEREINBARUNG=@Vereinbarung, DRUCKKEHRTERMINE=@Druckkehrtermine, HK=@Hk, AKTIVIERT=@Aktiviert, JAHR=@Jahr, SAMMELNR=@Sammelnr, KEHRKUNDE=@Kehrkunde, VONZEIT=@Vonzeit, BISZEIT=@Biszeit, OUTLOOKID=@Outlookid, OBJEKTART=@Objektart, PERADRESSE=@Peradresse, INTERNEBEZEICHNUNG=@Internebezeichnung, KTMAIL=@Ktmail, LASTCHANGEID=@Lastchangeid, STRINGFELD=@Stringfeld, LETZTEKEHRUNG=@Letztekehrung, STATUSID=@Statusid, ROUTE2=@Route2, ROUTE3=@Route3, MITARBEITER2=@Mitarbeiter2, MITARBEITER3=@Mitarbeiter3, KENNFARBE=@Kennfarbe, FBJAHR=@Fbjahr, FBART=@Fbart, FBINTERVALL=@Fbintervall, GWZ1=@Gwz1, GWZ2=@Gwz2, GWZ3=@Gwz3, LETZTERTERMIN1=@Letztertermin1, LETZTERTERMIN2=@Letztertermin2, LETZTERTERMIN3=@Letztertermin3, LETZTERTERMIN4=@Letztertermin4, LETZTERTERMIN5=@Letztertermin5, LETZTERTERMIN6=@Letztertermin6, LETZTERTERMIN7=@Letztertermin7, SELEKTION=@Selektion, B01=@B01, B02=@B02, B03=@B03, B04=@B04, B05=@B05, B06=@B06, B07=@B07, B08=@B08, B09=@B09, B10=@B10, B11=@B11, B12=@B12, B13=@B13, B14=@B14, B15=@B15, Z01=@Z01, Z02=@Z02, Z03=@Z03, Z04=@Z04, Z05=@Z05, Z06=@Z06, Z07=@Z07, Z08=@Z08, Z09=@Z09, Z10=@Z10, Z11=@Z11, Z12=@Z12, Z13=@Z13, Z14=@Z14, Z15=@Z15, FREI1=@Frei1, FREI2=@Frei2, FREI3=@Frei3, FREI4=@Frei4, FREI5=@Frei5, FREI6=@Frei6, FREI7=@Frei7, FREI8=@Frei8, FREI9=@Frei9, FREI10=@Frei10, FREI11=@Frei11, FREI12=@Frei12, FREI13=@Frei13, FREI14=@Frei14, FREI15=@Frei15, SUBDIR=@Subdir, SUBDIRCREATED=@Subdircreated, KEHRPLANANKUNDE=@Kehrplanankunde, TERMINANMERKUNG=@Terminanmerkung, KEHRPLANTEXT=@Kehrplantext, WUNSCHTAG=@Wunschtag, BEZIRKSKENNZIFFER=@Bezirkskennziffer, GWRCODE=@Gwrcode, MITARBEITERNOTIZ=@Mitarbeiternotiz, BESTELLDATUM=@Bestelldatum, BESTELLUNG1=@Bestellung1, BESTELLUNG2=@Bestellung2, BESTELLUNG3=@Bestellung3, BESTELLUNG4=@Bestellung4, AGWROBJNR=@Agwrobjnr, AGWRSUBCODE=@Agwrsubcode, INSKETCHCHIM=@Insketchchim, LATITUDE=@Latitude, LONGITUDE=@Longitude
							WHERE NUMMER=@Nummer",
				SqlDelete = @"DELETE FROM OBJEKT WHERE NUMMER=@Nummer",
				AutoGenerateChangeSql = true
			};
			// @Nummer is registered once but used in the INSERT values, the UPDATE SET list, the
			// UPDATE WHERE clause and the DELETE. Its type and its length argument of 10 therefore
			// apply to the key in all four places. In this list the third constructor argument
			// appears only on string parameters.
			td.Parameters.Add(new SqlParameterData("@Nummer", System.Data.DbType.String, 10));
			// Id is an Int32 column separate from NUMMER. Nothing in these statements produces a
			// value for it, so the INSERT writes whatever value the caller supplies.
			td.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Bewohner", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Kunde", System.Data.DbType.String, 10));
			// Int16 parameters such as Preisklasse, Firma and Modus take values from -32768 to
			// 32767. A number outside that range does not fit this type.
			td.Parameters.Add(new SqlParameterData("@Preisklasse", System.Data.DbType.Int16));
			// The DateTime parameters carry date and time together. They are Bearbeitung,
			// Aufnahme, Feuerbeschau, Messung, Letztekehrung, the seven Letztertermin slots and
			// Bestelldatum.
			td.Parameters.Add(new SqlParameterData("@Bearbeitung", System.Data.DbType.DateTime));
			// Many string parameters, from Aliquot down to Insketchchim, are declared with length
			// 1. Nothing in this method gives the single character a meaning.
			td.Parameters.Add(new SqlParameterData("@Aliquot", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Firma", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Modus", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Kehrbuch", System.Data.DbType.String, 10));
			td.Parameters.Add(new SqlParameterData("@Mitarbeiter", System.Data.DbType.String, 1));
			// Wegzeit is Single, a 32-bit float with about seven significant digits, so 12345.678
			// is stored as 12345.677734375. Pauschalbetrag on the next line is Double instead.
			td.Parameters.Add(new SqlParameterData("@Wegzeit", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Pauschalbetrag", System.Data.DbType.Double));
			td.Parameters.Add(new SqlParameterData("@Abrechnen", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Suchcode", System.Data.DbType.String, 40));
			// Freitext has no length argument, unlike most strings in this list. Text,
			// Vereinbarung, Stringfeld, Kehrplantext and Mitarbeiternotiz are declared the same
			// way.
			td.Parameters.Add(new SqlParameterData("@Freitext", System.Data.DbType.String));
			td.Parameters.Add(new SqlParameterData("@Baujahr", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Geohoehe", System.Data.DbType.Int16));
			// Several strings use length 255: Objekttyp, Outlookid, Internebezeichnung, Frei1 to
			// Frei15, Terminanmerkung and Bestellung1 to Bestellung4.
			td.Parameters.Add(new SqlParameterData("@Objekttyp", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Besitzer", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Objgeb", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Kehrkarte", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Text", System.Data.DbType.String));
			td.Parameters.Add(new SqlParameterData("@Aufnahme", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Jahresabschluss", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Route", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Quittierung", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Gemeindenr", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Drucktermine", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Feuerbeschau", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Messung", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Vereinbarung", System.Data.DbType.String));
			td.Parameters.Add(new SqlParameterData("@Druckkehrtermine", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Hk", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Aktiviert", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Jahr", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Sammelnr", System.Data.DbType.String, 10));
			td.Parameters.Add(new SqlParameterData("@Kehrkunde", System.Data.DbType.String, 1));
			// Vonzeit and Biszeit are Int16, so both are limited to the Int16 range like the other
			// short fields.
			td.Parameters.Add(new SqlParameterData("@Vonzeit", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Biszeit", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Outlookid", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Objektart", System.Data.DbType.String, 40));
			td.Parameters.Add(new SqlParameterData("@Peradresse", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Internebezeichnung", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Ktmail", System.Data.DbType.String, 1));
			// Lastchangeid is written like any other column on insert and update. This method
			// never sets or increments it.
			td.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Stringfeld", System.Data.DbType.String));
			td.Parameters.Add(new SqlParameterData("@Letztekehrung", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Statusid", System.Data.DbType.Int32));
			// Route2 and Route3 repeat the Int32 type of Route. Mitarbeiter2 and Mitarbeiter3, two
			// lines down, repeat the length-1 string of Mitarbeiter. The numbered copies match
			// their first member in type.
			td.Parameters.Add(new SqlParameterData("@Route2", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Route3", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Mitarbeiter2", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Mitarbeiter3", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Kennfarbe", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Fbjahr", System.Data.DbType.Int16));
			td.Parameters.Add(new SqlParameterData("@Fbart", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Fbintervall", System.Data.DbType.Int16));
			// Gwz1 to Gwz3 are three separate Int32 columns. Adding a fourth would need a new
			// column in the SELECT, INSERT and UPDATE text and a new parameter here.
			td.Parameters.Add(new SqlParameterData("@Gwz1", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Gwz2", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Gwz3", System.Data.DbType.Int32));
			// Letztertermin1 to Letztertermin7 are seven separate DateTime columns, added in
			// ascending order as in the INSERT list.
			td.Parameters.Add(new SqlParameterData("@Letztertermin1", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Letztertermin2", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Letztertermin3", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Letztertermin4", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Letztertermin5", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Letztertermin6", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Letztertermin7", System.Data.DbType.DateTime));
			// Selektion has the largest explicit string length in the list, 1024.
			td.Parameters.Add(new SqlParameterData("@Selektion", System.Data.DbType.String, 1024));
			// B01 to B15 are fifteen one-character strings, then Z01 to Z15 as fifteen Single
			// values and Frei1 to Frei15 as fifteen 255-character strings. The suffixes must match
			// the placeholders exactly: @B01 has two digits, @Frei1 has one.
			td.Parameters.Add(new SqlParameterData("@B01", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B02", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B03", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B04", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B05", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B06", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B07", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B08", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B09", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B10", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B11", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B12", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B13", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B14", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@B15", System.Data.DbType.String, 1));
			// Z01 to Z15 use Single like Wegzeit and Objgeb, with the same precision of about
			// seven significant digits.
			td.Parameters.Add(new SqlParameterData("@Z01", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z02", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z03", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z04", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z05", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z06", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z07", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z08", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z09", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z10", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z11", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z12", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z13", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z14", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Z15", System.Data.DbType.Single));
			td.Parameters.Add(new SqlParameterData("@Frei1", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei2", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei3", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei4", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei5", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei6", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei7", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei8", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei9", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei10", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei11", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei12", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei13", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei14", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Frei15", System.Data.DbType.String, 255));
			// Subdir is a 20-character string. Subdircreated, on the next line, is one of the
			// length-1 strings.
			td.Parameters.Add(new SqlParameterData("@Subdir", System.Data.DbType.String, 20));
			td.Parameters.Add(new SqlParameterData("@Subdircreated", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Kehrplanankunde", System.Data.DbType.String, 1));
			td.Parameters.Add(new SqlParameterData("@Terminanmerkung", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Kehrplantext", System.Data.DbType.String));
			td.Parameters.Add(new SqlParameterData("@Wunschtag", System.Data.DbType.Int16));
			// Bezirkskennziffer is Int32, the same type as Gemeindenr, and sits between the Int16
			// Wunschtag and the 40-character Gwrcode.
			td.Parameters.Add(new SqlParameterData("@Bezirkskennziffer", System.Data.DbType.Int32));
			td.Parameters.Add(new SqlParameterData("@Gwrcode", System.Data.DbType.String, 40));
			td.Parameters.Add(new SqlParameterData("@Mitarbeiternotiz", System.Data.DbType.String));
			td.Parameters.Add(new SqlParameterData("@Bestelldatum", System.Data.DbType.DateTime));
			td.Parameters.Add(new SqlParameterData("@Bestellung1", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Bestellung2", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Bestellung3", System.Data.DbType.String, 255));
			td.Parameters.Add(new SqlParameterData("@Bestellung4", System.Data.DbType.String, 255));
			// Agwrobjnr and Agwrsubcode are short strings of length 10 and 4, next to Gwrcode at
			// 40.
			td.Parameters.Add(new SqlParameterData("@Agwrobjnr", System.Data.DbType.String, 10));
			td.Parameters.Add(new SqlParameterData("@Agwrsubcode", System.Data.DbType.String, 4));
			td.Parameters.Add(new SqlParameterData("@Insketchchim", System.Data.DbType.String, 1));
			// Latitude and Longitude are Double, with about fifteen significant digits, so a value
			// like 12.345678 keeps all its decimals. They are the last columns of the INSERT and
			// UPDATE lists, and this order mirrors that.
			td.Parameters.Add(new SqlParameterData("@Latitude", System.Data.DbType.Double));
			td.Parameters.Add(new SqlParameterData("@Longitude", System.Data.DbType.Double));
			// Set after the last Add, so it becomes true only once all 132 parameters are in the
			// list.
			td.ParameterCreated = true;
			// The caller receives the finished description, and this method keeps no reference to
			// it.
			return td;
		}
	}
}
