/*
 * Builds the description of the JAHRESOBJEKTE table: one SQL text each for reading, inserting,
 * updating and deleting rows, plus a typed parameter entry for the placeholders those texts use.
 * GetTableJahresobjekteFix creates a TableDescription named "Jahresobjekte" and fills its four SQL
 * strings in an object initializer. It then appends 196 SqlParameterData entries in the same order
 * as the column list and finally sets ParameterCreated. Column names and parameter names are tied
 * only by spelling. Adding, removing or renaming a column therefore means editing the SELECT,
 * INSERT and UPDATE texts and the parameter list together.
 */
using System;
using System.Data;
using System.Linq;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public partial class TableFactory
    {
/// <summary>
/// Static and without arguments, so each call builds and returns a new TableDescription; nothing is
/// cached in this method, and the whole object is rebuilt from the literals below every time it
/// runs.
/// </summary>
public static TableDescription GetTableJahresobjekteFix()
        {
			// The constructor gets the name "Jahresobjekte" while the SQL names the table
			// JAHRESOBJEKTE. The SELECT has no WHERE, so it reads every row. Its column list is
			// the same list, in the same order, as the INSERT column list and the UPDATE SET list.
			// The UPDATE and DELETE texts both stop right after "WHERE ", so a condition has to be
			// appended before either is complete SQL. This method appends none itself and sets
			// AutoGenerateChangeSql to true instead.
			TableDescription table = new TableDescription("Jahresobjekte")
			{
				SqlSelect	= 
					@"SELECT NUMMER, OBJEKT, KUNDE, ID, OJ_ID, AID, BEWOHNER, PREISKLASSE, BEARBEITUNG, ALIQUOT, FIRMA, MODUS, KEHRBUCH, MITARBEITER, MITARBEITER2, MITARBEITER3, WEGZEIT, PAUSCHALBETRAG, ABRECHNEN, SUCHCODE, FREITEXT, JAHRESTEXT, BAUJAHR, GEOHOEHE, OBJEKTTYP, BESITZER, OBJGEB, KEHRKARTE, TEXT, AUFNAHME, JAHRESABSCHLUSS, ROUTE, ROUTE2, ROUTE3, QUITTIERUNG, GEMEINDENR, DRUCKTERMINE, FEUERBESCHAU, MESSUNG, VEREINBARUNG, DRUCKKEHRTERMINE, KTMAIL, HK, AKTIVIERT, JAHR, SAMMELNR, OBJEKTART, INTERNEBEZEICHNUNG, PERADRESSE, KEHRKUNDE, VONZEIT, BISZEIT, GWZ1, GWZ2, GWZ3, STRINGFELD, KEHRBUCHTEXT, VONMONAT, ABRMONAT, ABRMONATMAX, OBJGEBMONAT, TITELNAME, NAME1, NAME2, NAME3, VORNAME, TITEL, ANREDE, ADRESSEID, VORWAHL, TEL1, TEL2, TEL3, WWW, SMSINDEX, EMAIL, EMAIL2, EMAILPERMISSION, BLZ, KTONR, IBAN, FAX, STRASSE, HNR, HNRTXT, ADRESSE, GEBIET, ORTID, PLZ, ORT, STAAT, ORTGEMEINDENR, BEZIRK, FBJAHR, FBART, FBINTERVALL, KENNFARBE, LETZTEKEHRUNG, ARBEITSSTATUS, TERMINSTATUS, TERMINFIXIERUNG, KONTROLLEKEHRUNG, SELEKTION, LETZTERTERMIN1, LETZTERTERMIN2, LETZTERTERMIN3, LETZTERTERMIN4, LETZTERTERMIN5, LETZTERTERMIN6, LETZTERTERMIN7, LASTCHANGED, STATUSID, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, BESTELLDATUM, BESTELLUNG1, BESTELLUNG2, BESTELLUNG3, BESTELLUNG4, BETRAG0, BETRAG1, BETRAG2, BETRAG3, BETRAG4, BETRAG5, ANZ0, ANZ1, ANZ2, ANZ3, ANZ4, ANZ5, SUBDIR, SUBDIRCREATED, KEHRPLANANKUNDE, TERMINANMERKUNG, KEHRPLANTEXT, WUNSCHTAG, MITARBEITERNOTIZ, TOUR1, TOUR2, TOUR3, TOUR4, TOUR5, TOUR6, KEHRGANG, TOURFOLGE, SORT1, SORT2, SORT3, SORT4, SORT5, SORT6, INSKETCHCHIM
							FROM JAHRESOBJEKTE",
				SqlInsert	= 
					@"INSERT INTO JAHRESOBJEKTE (
							NUMMER, OBJEKT, KUNDE, ID, OJ_ID, AID, BEWOHNER, PREISKLASSE, BEARBEITUNG, ALIQUOT, FIRMA, MODUS, KEHRBUCH, MITARBEITER, MITARBEITER2, MITARBEITER3, WEGZEIT, PAUSCHALBETRAG, ABRECHNEN, SUCHCODE, FREITEXT, JAHRESTEXT, BAUJAHR, GEOHOEHE, OBJEKTTYP, BESITZER, OBJGEB, KEHRKARTE, TEXT, AUFNAHME, JAHRESABSCHLUSS, ROUTE, ROUTE2, ROUTE3, QUITTIERUNG, GEMEINDENR, DRUCKTERMINE, FEUERBESCHAU, MESSUNG, VEREINBARUNG, DRUCKKEHRTERMINE, KTMAIL, HK, AKTIVIERT, JAHR, SAMMELNR, OBJEKTART, INTERNEBEZEICHNUNG, PERADRESSE, KEHRKUNDE, VONZEIT, BISZEIT, GWZ1, GWZ2, GWZ3, STRINGFELD, KEHRBUCHTEXT, VONMONAT, ABRMONAT, ABRMONATMAX, OBJGEBMONAT, TITELNAME, NAME1, NAME2, NAME3, VORNAME, TITEL, ANREDE, ADRESSEID, VORWAHL, TEL1, TEL2, TEL3, WWW, SMSINDEX, EMAIL, EMAIL2, EMAILPERMISSION, BLZ, KTONR, IBAN, FAX, STRASSE, HNR, HNRTXT, ADRESSE, GEBIET, ORTID, PLZ, ORT, STAAT, ORTGEMEINDENR, BEZIRK, FBJAHR, FBART, FBINTERVALL, KENNFARBE, LETZTEKEHRUNG, ARBEITSSTATUS, TERMINSTATUS, TERMINFIXIERUNG, KONTROLLEKEHRUNG, SELEKTION, LETZTERTERMIN1, LETZTERTERMIN2, LETZTERTERMIN3, LETZTERTERMIN4, LETZTERTERMIN5, LETZTERTERMIN6, LETZTERTERMIN7, LASTCHANGED, STATUSID, FREI1, FREI2, FREI3, FREI4, FREI5, FREI6, FREI7, FREI8, FREI9, FREI10, FREI11, FREI12, FREI13, FREI14, FREI15, Z01, Z02, Z03, Z04, Z05, Z06, Z07, Z08, Z09, Z10, Z11, Z12, Z13, Z14, Z15, B01, B02, B03, B04, B05, B06, B07, B08, B09, B10, B11, B12, B13, B14, B15, BESTELLDATUM, BESTELLUNG1, BESTELLUNG2, BESTELLUNG3, BESTELLUNG4, BETRAG0, BETRAG1, BETRAG2, BETRAG3, BETRAG4, BETRAG5, ANZ0, ANZ1, ANZ2, ANZ3, ANZ4, ANZ5, SUBDIR, SUBDIRCREATED, KEHRPLANANKUNDE, TERMINANMERKUNG, KEHRPLANTEXT, WUNSCHTAG, MITARBEITERNOTIZ, TOUR1, TOUR2, TOUR3, TOUR4, TOUR5, TOUR6, KEHRGANG, TOURFOLGE, SORT1, SORT2, SORT3, SORT4, SORT5, SORT6, INSKETCHCHIM)
							VALUES (
							@Nummer, @Objekt, @Kunde, @Id, @Oj_id, @Aid, @Bewohner, @Preisklasse, @Bearbeitung, @Aliquot, @Firma, @Modus, @Kehrbuch, @Mitarbeiter, @Mitarbeiter2, @Mitarbeiter3, @Wegzeit, @Pauschalbetrag, @Abrechnen, @Suchcode, @Freitext, @Jahrestext, @Baujahr, @Geohoehe, @Objekttyp, @Besitzer, @Objgeb, @Kehrkarte, @Text, @Aufnahme, @Jahresabschluss, @Route, @Route2, @Route3, @Quittierung, @Gemeindenr, @Drucktermine, @Feuerbeschau, @Messung, @Vereinbarung, @Druckkehrtermine, @Ktmail, @Hk, @Aktiviert, @Jahr, @Sammelnr, @Objektart, @Internebezeichnung, @Peradresse, @Kehrkunde, @Vonzeit, @Biszeit, @Gwz1, @Gwz2, @Gwz3, @Stringfeld, @Kehrbuchtext, @Vonmonat, @Abrmonat, @Abrmonatmax, @Objgebmonat, @Titelname, @Name1, @Name2, @Name3, @Vorname, @Titel, @Anrede, @Adresseid, @Vorwahl, @Tel1, @Tel2, @Tel3, @Www, @Smsindex, @Email, @Email2, @Emailpermission, @Blz, @Ktonr, @Iban, @Fax, @Strasse, @Hnr, @Hnrtxt, @Adresse, @Gebiet, @Ortid, @Plz, @Ort, @Staat, @Ortgemeindenr, @Bezirk, @Fbjahr, @Fbart, @Fbintervall, @Kennfarbe, @Letztekehrung, @Arbeitsstatus, @Terminstatus, @Terminfixierung, @Kontrollekehrung, @Selektion, @Letztertermin1, @Letztertermin2, @Letztertermin3, @Letztertermin4, @Letztertermin5, @Letztertermin6, @Letztertermin7, @Lastchanged, @Statusid, @Frei1, @Frei2, @Frei3, @Frei4, @Frei5, @Frei6, @Frei7, @Frei8, @Frei9, @Frei10, @Frei11, @Frei12, @Frei13, @Frei14, @Frei15, @Z01, @Z02, @Z03, @Z04, @Z05, @Z06, @Z07, @Z08, @Z09, @Z10, @Z11, @Z12, @Z13, @Z14, @Z15, @B01, @B02, @B03, @B04, @B05, @B06, @B07, @B08, @B09, @B10, @B11, @B12, @B13, @B14, @B15, @Bestelldatum, @Bestellung1, @Bestellung2, @Bestellung3, @Bestellung4, @Betrag0, @Betrag1, @Betrag2, @Betrag3, @Betrag4, @Betrag5, @Anz0, @Anz1, @Anz2, @Anz3, @Anz4, @Anz5, @Subdir, @Subdircreated, @Kehrplanankunde, @Terminanmerkung, @Kehrplantext, @Wunschtag, @Mitarbeiternotiz, @Tour1, @Tour2, @Tour3, @Tour4, @Tour5, @Tour6, @Kehrgang, @Tourfolge, @Sort1, @Sort2, @Sort3, @Sort4, @Sort5, @Sort6, @Insketchchim)",
				SqlUpdate	= 
					@"UPDATE JAHRESOBJEKTE SET
							NUMMER=@Nummer, OBJEKT=@Objekt, KUNDE=@Kunde, ID=@Id, OJ_ID=@Oj_id, AID=@Aid, BEWOHNER=@Bewohner, PREISKLASSE=@Preisklasse, BEARBEITUNG=@Bearbeitung, ALIQUOT=@Aliquot, FIRMA=@Firma, MODUS=@Modus, KEHRBUCH=@Kehrbuch, MITARBEITER=@Mitarbeiter, MITARBEITER2=@Mitarbeiter2, MITARBEITER3=@Mitarbeiter3, WEGZEIT=@Wegzeit, PAUSCHALBETRAG=@Pauschalbetrag, ABRECHNEN=@Abrechnen, SUCHCODE=@Suchcode, FREITEXT=@Freitext, JAHRESTEXT=@Jahrestext, BAUJAHR=@Baujahr, GEOHOEHE=@Geohoehe, OBJEKTTYP=@Objekttyp, BESITZER=@Besitzer, OBJGEB=@Objgeb, KEHRKARTE=@Kehrkarte, TEXT=@Text, AUFNAHME=@Aufnahme, JAHRESABSCHLUSS=@Jahresabschluss, ROUTE=@Route, ROUTE2=@Route2, ROUTE3=@Route3, QUITTIERUNG=@Quittierung, GEMEINDENR=@Gemeindenr, DRUCKTERMINE=@Drucktermine, FEUERBESCHAU=@Feuerbeschau, MESSUNG=@Messung, VEREINBARUNG=@Vereinbarung, DRUCKKEHRTERMINE=@Druckkehrtermine, KTMAIL=@Ktmail, HK=@Hk, AKTIVIERT=@Aktiviert, JAHR=@Jahr, SAMMELNR=@Sammelnr, OBJEKTART=@Objektart, INTERNEBEZEICHNUNG=@Internebezeichnung, PERADRESSE=@Peradresse, KEHRKUNDE=@Kehrkunde, VONZEIT=@Vonzeit, BISZEIT=@Biszeit, GWZ1=@Gwz1, GWZ2=@Gwz2, GWZ3=@Gwz3, STRINGFELD=@Stringfeld, KEHRBUCHTEXT=@Kehrbuchtext, VONMONAT=@Vonmonat, ABRMONAT=@Abrmonat, ABRMONATMAX=@Abrmonatmax, OBJGEBMONAT=@Objgebmonat, TITELNAME=@Titelname, NAME1=@Name1, NAME2=@Name2, NAME3=@Name3, VORNAME=@Vorname, TITEL=@Titel, ANREDE=@Anrede, ADRESSEID=@Adresseid, VORWAHL=@Vorwahl, TEL1=@Tel1, TEL2=@Tel2, TEL3=@Tel3, WWW=@Www, SMSINDEX=@Smsindex, EMAIL=@Email, EMAIL2=@Email2, EMAILPERMISSION=@Emailpermission, BLZ=@Blz, KTONR=@Ktonr, IBAN=@Iban, FAX=@Fax, STRASSE=@Strasse, HNR=@Hnr, HNRTXT=@Hnrtxt, ADRESSE=@Adresse, GEBIET=@Gebiet, ORTID=@Ortid, PLZ=@Plz, ORT=@Ort, STAAT=@Staat, ORTGEMEINDENR=@Ortgemeindenr, BEZIRK=@Bezirk, FBJAHR=@Fbjahr, FBART=@Fbart, FBINTERVALL=@Fbintervall, KENNFARBE=@Kennfarbe, LETZTEKEHRUNG=@Letztekehrung, ARBEITSSTATUS=@Arbeitsstatus, TERMINSTATUS=@Terminstatus, TERMINFIXIERUNG=@Terminfixierung, KONTROLLEKEHRUNG=@Kontrollekehrung, SELEKTION=@Selektion, LETZTERTERMIN1=@Letztertermin1, LETZTERTERMIN2=@Letztertermin2, LETZTERTERMIN3=@Letztertermin3, LETZTERTERMIN4=@Letztertermin4, LETZTERTERMIN5=@Letztertermin5, LETZTERTERMIN6=@Letztertermin6, LETZTERTERMIN7=@Letztertermin7, LASTCHANGED=@Lastchanged, STATUSID=@Statusid, FREI1=@Frei1, FREI2=@Frei2, FREI3=@Frei3, FREI4=@Frei4, FREI5=@Frei5, FREI6=@Frei6, FREI7=@Frei7, FREI8=@Frei8, FREI9=@Frei9, FREI10=@Frei10, FREI11=@Frei11, FREI12=@Frei12, FREI13=@Frei13, FREI14=@Frei14, FREI15=@Frei15, Z01=@Z01, Z02=@Z02, Z03=@Z03, Z04=@Z04, Z05=@Z05, Z06=@Z06, Z07=@Z07, Z08=@Z08, Z09=@Z09, Z10=@Z10, Z11=@Z11, Z12=@Z12, Z13=@Z13, Z14=@Z14, Z15=@Z15, B01=@B01, B02=@B02, B03=@B03, B04=@B04, B05=@B05, B06=@B06, B07=@B07, B08=@B08, B09=@B09, B10=@B10, B11=@B11, B12=@B12, B13=@B13, B14=@B14, B15=@B15, BESTELLDATUM=@Bestelldatum, BESTELLUNG1=@Bestellung1, BESTELLUNG2=@Bestellung2, BESTELLUNG3=@Bestellung3, BESTELLUNG4=@Bestellung4, BETRAG0=@Betrag0, BETRAG1=@Betrag1, BETRAG2=@Betrag2, BETRAG3=@Betrag3, BETRAG4=@Betrag4, BETRAG5=@Betrag5, ANZ0=@Anz0, ANZ1=@Anz1, ANZ2=@Anz2, ANZ3=@Anz3, ANZ4=@Anz4, ANZ5=@Anz5, SUBDIR=@Subdir, SUBDIRCREATED=@Subdircreated, KEHRPLANANKUNDE=@Kehrplanankunde, TERMINANMERKUNG=@Terminanmerkung, KEHRPLANTEXT=@Kehrplantext, WUNSCHTAG=@Wunschtag, MITARBEITERNOTIZ=@Mitarbeiternotiz, TOUR1=@Tour1, TOUR2=@Tour2, TOUR3=@Tour3, TOUR4=@Tour4, TOUR5=@Tour5, TOUR6=@Tour6, KEHRGANG=@Kehrgang, TOURFOLGE=@Tourfolge, SORT1=@Sort1, SORT2=@Sort2, SORT3=@Sort3, SORT4=@Sort4, SORT5=@Sort5, SORT6=@Sort6, INSKETCHCHIM=@Insketchchim
							WHERE ",
				SqlDelete	= 
					@"DELETE FROM JAHRESOBJEKTE WHERE ",
		
				AutoGenerateChangeSql	= true,
			};
			// Each placeholder is the column name with only its first letter upper case, prefixed
			// by @: OJ_ID becomes @Oj_id, MITARBEITER2 becomes @Mitarbeiter2, and Z01 stays @Z01.
			// The entries run in the column order of the SQL texts, from @Nummer here to
			// @Insketchchim at the end. The third constructor argument is a length and appears
			// only on DbType.String entries; @Nummer, @Objekt and @Kunde each take length 10.
			table.Parameters.Add(new SqlParameterData("@Nummer", DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Kunde", DbType.String, 10));
			// @Id, @Oj_id and @Aid are Int32 and take no length argument, like every non-string
			// entry in this list.
			table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Oj_id", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Aid", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Bewohner", DbType.Int32));
			// @Preisklasse is the first Int16 entry; Int16 holds -32768 to 32767, so a value
			// outside that range does not fit this parameter type.
			table.Parameters.Add(new SqlParameterData("@Preisklasse", DbType.Int16));
			// @Bearbeitung is DbType.DateTime, as are @Aufnahme, @Feuerbeschau, @Messung,
			// @Letztekehrung, the seven @Letztertermin entries, @Lastchanged and @Bestelldatum.
			table.Parameters.Add(new SqlParameterData("@Bearbeitung", DbType.DateTime));
			// @Aliquot is a String of length 1. Many entries share that length, among them
			// @Mitarbeiter to @Mitarbeiter3, @Abrechnen, @Kehrkarte, @Aktiviert and @B01 to @B15,
			// so each of them holds at most one character.
			table.Parameters.Add(new SqlParameterData("@Aliquot", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Firma", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Modus", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Kehrbuch", DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Mitarbeiter2", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Mitarbeiter3", DbType.String, 1));
			// @Wegzeit is Single, a 32-bit floating point type, while @Pauschalbetrag on the next
			// line is Double. Moving a value between the two changes precision: Single keeps about
			// 7 significant digits, Double about 15 to 16.
			table.Parameters.Add(new SqlParameterData("@Wegzeit", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Pauschalbetrag", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Abrechnen", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Suchcode", DbType.String, 40));
			// @Freitext is a String given without a length, through the two-argument constructor.
			// The same form is used for @Jahrestext, @Text, @Vereinbarung, @Stringfeld,
			// @Kehrbuchtext, @Kehrplantext and @Mitarbeiternotiz. Every other String entry passes
			// a length.
			table.Parameters.Add(new SqlParameterData("@Freitext", DbType.String));
			table.Parameters.Add(new SqlParameterData("@Jahrestext", DbType.String));
			// @Baujahr is Int32, whereas @Jahr further down is Int16, so the two cannot be treated
			// as the same type when values are passed between them.
			table.Parameters.Add(new SqlParameterData("@Baujahr", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Geohoehe", DbType.Int16));
			// @Objekttyp takes length 255, the most common string length in this list; the
			// exceptions include @Titelname at 254 and @Selektion at 1024.
			table.Parameters.Add(new SqlParameterData("@Objekttyp", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Besitzer", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Objgeb", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Kehrkarte", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Text", DbType.String));
			table.Parameters.Add(new SqlParameterData("@Aufnahme", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Jahresabschluss", DbType.String, 1));
			// @Route, @Route2 and @Route3 are Int32, whereas @Tour1 to @Tour6 further down are
			// Int16.
			table.Parameters.Add(new SqlParameterData("@Route", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Route2", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Route3", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Quittierung", DbType.String, 1));
			// @Gemeindenr is Int32, the same type as @Ortgemeindenr in the address block further
			// down.
			table.Parameters.Add(new SqlParameterData("@Gemeindenr", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Drucktermine", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Feuerbeschau", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Messung", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Vereinbarung", DbType.String));
			table.Parameters.Add(new SqlParameterData("@Druckkehrtermine", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Ktmail", DbType.String, 1));
			// @Hk is Int16, like @Jahr two lines below.
			table.Parameters.Add(new SqlParameterData("@Hk", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Aktiviert", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
			// @Sammelnr uses length 10, the same as @Nummer, @Objekt, @Kunde, @Kehrbuch and
			// @Tourfolge.
			table.Parameters.Add(new SqlParameterData("@Sammelnr", DbType.String, 10));
			table.Parameters.Add(new SqlParameterData("@Objektart", DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Internebezeichnung", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Peradresse", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Kehrkunde", DbType.String, 1));
			// @Vonzeit and @Biszeit are Int16, not DateTime, so they carry plain numbers rather
			// than date values.
			table.Parameters.Add(new SqlParameterData("@Vonzeit", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Biszeit", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Gwz1", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Gwz2", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Gwz3", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Stringfeld", DbType.String));
			table.Parameters.Add(new SqlParameterData("@Kehrbuchtext", DbType.String));
			// @Vonmonat, @Abrmonat, @Abrmonatmax and @Objgebmonat are all Int16.
			table.Parameters.Add(new SqlParameterData("@Vonmonat", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Abrmonat", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Abrmonatmax", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Objgebmonat", DbType.Int16));
			// @Titelname has length 254, one less than the 255 used by @Name3 and @Anrede a few
			// lines on.
			table.Parameters.Add(new SqlParameterData("@Titelname", DbType.String, 254));
			// The name entries differ in size: @Name1 is 40, @Name2 is 80 and @Name3 is 255, and
			// @Vorname and @Titel are 40 each.
			table.Parameters.Add(new SqlParameterData("@Name1", DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Name2", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Name3", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Vorname", DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Titel", DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Anrede", DbType.String, 255));
			// @Adresseid is Int32 and sits between the name entries and the contact entries in the
			// same order as ADRESSEID in the column list.
			table.Parameters.Add(new SqlParameterData("@Adresseid", DbType.Int32));
			// @Vorwahl allows 20 characters, while @Tel1, @Tel2, @Tel3 and @Fax below each allow
			// 80.
			table.Parameters.Add(new SqlParameterData("@Vorwahl", DbType.String, 20));
			table.Parameters.Add(new SqlParameterData("@Tel1", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Tel2", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Tel3", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Www", DbType.String, 255));
			// @Smsindex is Int16, as is @Emailpermission after the two 80-character e-mail
			// entries.
			table.Parameters.Add(new SqlParameterData("@Smsindex", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Email", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Email2", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Emailpermission", DbType.Int16));
			// @Blz is Int32 while @Ktonr beside it is a String of length 15; as an integer, @Blz
			// keeps no leading zeros.
			table.Parameters.Add(new SqlParameterData("@Blz", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Ktonr", DbType.String, 15));
			// @Iban is a String of length 34, the maximum length an IBAN can have under its
			// standard.
			table.Parameters.Add(new SqlParameterData("@Iban", DbType.String, 34));
			table.Parameters.Add(new SqlParameterData("@Fax", DbType.String, 80));
			table.Parameters.Add(new SqlParameterData("@Strasse", DbType.String, 40));
			// @Hnr is Int16 with a String of length 40 in @Hnrtxt beside it; a number above 32767
			// does not fit @Hnr.
			table.Parameters.Add(new SqlParameterData("@Hnr", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Hnrtxt", DbType.String, 40));
			table.Parameters.Add(new SqlParameterData("@Adresse", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Gebiet", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Ortid", DbType.Int32));
			// @Plz is a String of length 6, so leading zeros are kept and at most six characters
			// fit.
			table.Parameters.Add(new SqlParameterData("@Plz", DbType.String, 6));
			table.Parameters.Add(new SqlParameterData("@Ort", DbType.String, 40));
			// @Staat allows 3 characters.
			table.Parameters.Add(new SqlParameterData("@Staat", DbType.String, 3));
			table.Parameters.Add(new SqlParameterData("@Ortgemeindenr", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Bezirk", DbType.String, 40));
			// @Fbjahr and @Fbintervall are Int16, with the single-character @Fbart between them.
			table.Parameters.Add(new SqlParameterData("@Fbjahr", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Fbart", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Fbintervall", DbType.Int16));
			// @Kennfarbe is Int32.
			table.Parameters.Add(new SqlParameterData("@Kennfarbe", DbType.Int32));
			table.Parameters.Add(new SqlParameterData("@Letztekehrung", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Arbeitsstatus", DbType.String, 12));
			table.Parameters.Add(new SqlParameterData("@Terminstatus", DbType.String, 7));
			table.Parameters.Add(new SqlParameterData("@Terminfixierung", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Kontrollekehrung", DbType.Int16));
			// @Selektion has length 1024, the largest length given anywhere in this list.
			table.Parameters.Add(new SqlParameterData("@Selektion", DbType.String, 1024));
			// Seven entries follow, @Letztertermin1 to @Letztertermin7, matching the columns
			// LETZTERTERMIN1 to LETZTERTERMIN7 in the same order.
			table.Parameters.Add(new SqlParameterData("@Letztertermin1", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Letztertermin2", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Letztertermin3", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Letztertermin4", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Letztertermin5", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Letztertermin6", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Letztertermin7", DbType.DateTime));
			// @Lastchanged is written by the INSERT and UPDATE texts like any other column;
			// nothing in this method gives it a value.
			table.Parameters.Add(new SqlParameterData("@Lastchanged", DbType.DateTime));
			// @Statusid is Int32.
			table.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
			// Fifteen entries, @Frei1 to @Frei15, each a String of length 255.
			table.Parameters.Add(new SqlParameterData("@Frei1", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei2", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei3", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei4", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei5", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei6", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei7", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei8", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei9", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei10", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei11", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei12", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei13", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei14", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Frei15", DbType.String, 255));
			// Fifteen Single entries, @Z01 to @Z15, with two-digit suffixes that match the Z01 to
			// Z15 columns exactly.
			table.Parameters.Add(new SqlParameterData("@Z01", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z02", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z03", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z04", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z05", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z06", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z07", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z08", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z09", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z10", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z11", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z12", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z13", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z14", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Z15", DbType.Single));
			// Fifteen entries, @B01 to @B15, each a String of length 1.
			table.Parameters.Add(new SqlParameterData("@B01", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B02", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B03", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B04", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B05", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B06", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B07", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B08", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B09", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B10", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B11", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B12", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B13", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B14", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@B15", DbType.String, 1));
			// @Bestelldatum is DateTime, followed by @Bestellung1 to @Bestellung4, each a String
			// of length 255.
			table.Parameters.Add(new SqlParameterData("@Bestelldatum", DbType.DateTime));
			table.Parameters.Add(new SqlParameterData("@Bestellung1", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Bestellung2", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Bestellung3", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Bestellung4", DbType.String, 255));
			// Six Double entries, @Betrag0 to @Betrag5, numbered from 0, whereas @Bestellung above
			// is numbered from 1.
			table.Parameters.Add(new SqlParameterData("@Betrag0", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Betrag1", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Betrag2", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Betrag3", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Betrag4", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Betrag5", DbType.Double));
			// Six Single entries, @Anz0 to @Anz5, numbered from 0 like the @Betrag entries above.
			table.Parameters.Add(new SqlParameterData("@Anz0", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Anz1", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Anz2", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Anz3", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Anz4", DbType.Single));
			table.Parameters.Add(new SqlParameterData("@Anz5", DbType.Single));
			// @Subdir allows 20 characters and @Subdircreated one.
			table.Parameters.Add(new SqlParameterData("@Subdir", DbType.String, 20));
			table.Parameters.Add(new SqlParameterData("@Subdircreated", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Kehrplanankunde", DbType.String, 1));
			table.Parameters.Add(new SqlParameterData("@Terminanmerkung", DbType.String, 255));
			table.Parameters.Add(new SqlParameterData("@Kehrplantext", DbType.String));
			// @Wunschtag is Int16.
			table.Parameters.Add(new SqlParameterData("@Wunschtag", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Mitarbeiternotiz", DbType.String));
			// Six Int16 entries, @Tour1 to @Tour6.
			table.Parameters.Add(new SqlParameterData("@Tour1", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Tour2", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Tour3", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Tour4", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Tour5", DbType.Int16));
			table.Parameters.Add(new SqlParameterData("@Tour6", DbType.Int16));
			// @Kehrgang allows 12 characters and @Tourfolge 10.
			table.Parameters.Add(new SqlParameterData("@Kehrgang", DbType.String, 12));
			table.Parameters.Add(new SqlParameterData("@Tourfolge", DbType.String, 10));
			// Six Double entries, @Sort1 to @Sort6.
			table.Parameters.Add(new SqlParameterData("@Sort1", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Sort2", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Sort3", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Sort4", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Sort5", DbType.Double));
			table.Parameters.Add(new SqlParameterData("@Sort6", DbType.Double));
			// @Insketchchim is the last entry and matches INSKETCHCHIM, the last column in all
			// three column lists; it brings the count to 196 entries.
			table.Parameters.Add(new SqlParameterData("@Insketchchim", DbType.String, 1));
			// The flag is set only after the last Add, so it is true only once the parameter list
			// is complete.
			table.ParameterCreated = true;
			// The returned object carries the four SQL texts and the full parameter list together.
			return table;
        }
    }
}
