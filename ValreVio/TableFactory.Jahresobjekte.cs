/*
 * Describes the columns of one database table in memory and wraps another table's description for
 * use with a database version. GetDsTableJahresobjekte creates a new DsTable named "JAHRESOBJEKTE"
 * and adds one RecordProperty per column, each with a column name, an SQL type, a size, a domain
 * string and three flags, then returns it. The three Kesafanghersteller methods get their column
 * set from QuaneNo.Base.TableFactory, not from this class, and wrap it in a TableDescription with
 * AutoGenerateChangeSql set. The overload taking DbInfo passes the DsTable through
 * TableFactoryLegacy.ConvertTable before wrapping it, while the Fix variant converts the finished
 * TableDescription instead. No state is shared: every call builds new objects, so callers may
 * change the result without affecting later calls.
 */
#pragma warning disable CS1591
using MeldaVex.DBConnection;
using QuaneNo.Base.TablesEnhanced;
using TablesEnhanced = QuaneNo.Base.TablesEnhanced;

namespace ValreVio
{
    public partial class TableFactory
    {
		/// <summary>
		/// Each call builds a complete new column list from scratch and nothing is cached, so code
		/// that modifies the returned table affects only its own copy. Columns are added in the
		/// order written below. Any code that reads Properties by position depends on that order,
		/// so new columns are best appended at the end.
		/// </summary>
		public static DsTable GetDsTableJahresobjekte()
		{
			// The table name is written in upper case, like every column name below. Any lookup
			// that compares these names case-sensitively has to use the same spelling.
			DsTable table = new DsTable("JAHRESOBJEKTE");

				// The constructor arguments follow one pattern in every entry of this method:
				// name, SQL type, size, domain string, then three booleans. The first and third
				// flags are false in every entry. Only the middle flag varies, so that is the flag
				// to check when copying an existing line as a template.
				table.Properties.Add(new RecordProperty("NUMMER", "varchar", 10, "W$OBJNR", false, false, false));
				table.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", false, false, false));
				table.Properties.Add(new RecordProperty("KUNDE", "varchar", 10, "W$OBJNR", false, false, false));
				// The size argument matches the storage width for fixed-width types: integer
				// columns pass 4, smallint columns pass 2 and timestamp columns pass 8. For char
				// and varchar columns it is the declared character length, for example 10 for
				// NUMMER here and 40 for SUCHCODE.
				table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", false, false, false));
				table.Properties.Add(new RecordProperty("OJ_ID", "integer", 4, "W$ID", false, false, false));
				table.Properties.Add(new RecordProperty("AID", "integer", 4, "W$ID", false, false, false));
				table.Properties.Add(new RecordProperty("BEWOHNER", "integer", 4, "W$ID", false, false, false));
				table.Properties.Add(new RecordProperty("PREISKLASSE", "smallint", 2, "W$SHORTID", false, false, false));
				table.Properties.Add(new RecordProperty("BEARBEITUNG", "timestamp", 8, "W$DATUM_NOW", false, false, false));
				// The one-character columns with W$BOOL_F or W$BOOL_T domains all pass false as
				// the middle flag. The same holds for W$MONAT and for most other domains without a
				// trailing _N, such as W$OBJNR and W$ID.
				table.Properties.Add(new RecordProperty("ALIQUOT", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("FIRMA", "smallint", 2, "W$SHORTNUM", false, false, false));
				table.Properties.Add(new RecordProperty("MODUS", "smallint", 2, "W$MODUS", false, false, false));
				// This column switches the middle flag to true. Among the entries in this method,
				// every domain ending in _N (W$GESELLE_N, W$CURRENCY_N, W$SHORTNUM_N, W$PROZENT_N,
				// W$JAHR_N, W$BLZ_N, W$FARBE_N) also uses true. A new column on one of those
				// domains should follow the same pattern.
				table.Properties.Add(new RecordProperty("KEHRBUCH", "varchar", 10, "W$KEHRBUCH", false, true, false));
				table.Properties.Add(new RecordProperty("MITARBEITER", "char", 1, "W$GESELLE_N", false, true, false));
				table.Properties.Add(new RecordProperty("MITARBEITER2", "char", 1, "W$GESELLE_N", false, true, false));
				table.Properties.Add(new RecordProperty("MITARBEITER3", "char", 1, "W$GESELLE_N", false, true, false));
				table.Properties.Add(new RecordProperty("WEGZEIT", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("PAUSCHALBETRAG", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("ABRECHNEN", "char", 1, "W$BOOL_T", false, false, false));
				table.Properties.Add(new RecordProperty("SUCHCODE", "varchar", 40, "W$TEXT40", false, true, false));
				// "blob sub_type 1" is the Firebird type for a text blob, which has no fixed
				// length. Its size is therefore passed as int.MaxValue instead of a character
				// count. Every blob column in this method uses this size and true for the middle
				// flag.
				table.Properties.Add(new RecordProperty("FREITEXT", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("JAHRESTEXT", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("BAUJAHR", "integer", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("GEOHOEHE", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("OBJEKTTYP", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("BESITZER", "integer", 4, "W$REFID", false, true, false));
				table.Properties.Add(new RecordProperty("OBJGEB", "numeric", 4, "W$PROZENT_N", false, true, false));
				table.Properties.Add(new RecordProperty("KEHRKARTE", "char", 1, "W$BOOL_T", false, false, false));
				table.Properties.Add(new RecordProperty("TEXT", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("AUFNAHME", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("JAHRESABSCHLUSS", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("ROUTE", "integer", 4, "W$REFID", false, true, false));
				table.Properties.Add(new RecordProperty("ROUTE2", "integer", 4, "W$REFID", false, true, false));
				table.Properties.Add(new RecordProperty("ROUTE3", "integer", 4, "W$REFID", false, true, false));
				table.Properties.Add(new RecordProperty("QUITTIERUNG", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("GEMEINDENR", "integer", 4, "W$GEMEINDE", false, true, false));
				table.Properties.Add(new RecordProperty("DRUCKTERMINE", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("FEUERBESCHAU", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("MESSUNG", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("VEREINBARUNG", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("DRUCKKEHRTERMINE", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("KTMAIL", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("HK", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("AKTIVIERT", "char", 1, "W$BOOL_T", false, false, false));
				// JAHR, VONMONAT, ABRMONAT, ABRMONATMAX and OBJGEBMONAT all pass false as the
				// middle flag. This follows the same pattern as the boolean columns, unlike the
				// _N-domain numeric columns around them.
				table.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$JAHR", false, false, false));
				table.Properties.Add(new RecordProperty("SAMMELNR", "varchar", 10, "W$SAMMELNR", false, false, false));
				table.Properties.Add(new RecordProperty("OBJEKTART", "varchar", 40, "W$TEXT40", false, true, false));
				table.Properties.Add(new RecordProperty("INTERNEBEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("PERADRESSE", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("KEHRKUNDE", "char", 1, "W$BOOL_T", false, false, false));
				table.Properties.Add(new RecordProperty("VONZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("BISZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				// GWZ1, GWZ2 and GWZ3 each use their own numbered domain rather than one shared
				// domain. This sets them apart from the other numbered column families here, which
				// repeat a single domain string for every member.
				table.Properties.Add(new RecordProperty("GWZ1", "integer", 4, "W$GWZ1", false, true, false));
				table.Properties.Add(new RecordProperty("GWZ2", "integer", 4, "W$GWZ2", false, true, false));
				table.Properties.Add(new RecordProperty("GWZ3", "integer", 4, "W$GWZ3", false, true, false));
				table.Properties.Add(new RecordProperty("STRINGFELD", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("KEHRBUCHTEXT", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("VONMONAT", "smallint", 2, "W$MONAT", false, false, false));
				table.Properties.Add(new RecordProperty("ABRMONAT", "smallint", 2, "W$MONAT", false, false, false));
				table.Properties.Add(new RecordProperty("ABRMONATMAX", "smallint", 2, "W$MONAT", false, false, false));
				table.Properties.Add(new RecordProperty("OBJGEBMONAT", "smallint", 2, "W$MONAT", false, false, false));
				table.Properties.Add(new RecordProperty("TITELNAME", "varchar", 254, "", false, true, false));
				// The name, contact, bank and address columns from here through STAAT follow the
				// same pattern. Mandatory-looking fields such as NAME1, ADRESSEID, STRASSE, ORTID,
				// PLZ, ORT and STAAT pass false as the middle flag, while the remaining contact
				// fields pass true.
				table.Properties.Add(new RecordProperty("NAME1", "varchar", 40, "W$NAME", false, false, false));
				table.Properties.Add(new RecordProperty("NAME2", "varchar", 80, "W$TEXT80", false, true, false));
				table.Properties.Add(new RecordProperty("NAME3", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("VORNAME", "varchar", 40, "W$TEXT40", false, true, false));
				table.Properties.Add(new RecordProperty("TITEL", "varchar", 40, "W$TEXT40", false, true, false));
				table.Properties.Add(new RecordProperty("ANREDE", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("ADRESSEID", "integer", 4, "W$ID", false, false, false));
				table.Properties.Add(new RecordProperty("VORWAHL", "varchar", 20, "W$TEXT20", false, true, false));
				table.Properties.Add(new RecordProperty("TEL1", "varchar", 80, "W$TELNR", false, true, false));
				table.Properties.Add(new RecordProperty("TEL2", "varchar", 80, "W$TELNR", false, true, false));
				table.Properties.Add(new RecordProperty("TEL3", "varchar", 80, "W$TELNR", false, true, false));
				table.Properties.Add(new RecordProperty("WWW", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("SMSINDEX", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("EMAIL", "varchar", 80, "W$TEXT80", false, true, false));
				table.Properties.Add(new RecordProperty("EMAIL2", "varchar", 80, "W$TEXT80", false, true, false));
				table.Properties.Add(new RecordProperty("EMAILPERMISSION", "smallint", 2, "W$EMAILPERMISSION", false, true, false));
				// BLZ is declared as an integer with a W$BLZ_N domain. KTONR and IBAN are varchars
				// of length 15 and 34. A value longer than those declared lengths would not fit
				// the column described here.
				table.Properties.Add(new RecordProperty("BLZ", "integer", 4, "W$BLZ_N", false, true, false));
				table.Properties.Add(new RecordProperty("KTONR", "varchar", 15, "W$KTONR", false, true, false));
				table.Properties.Add(new RecordProperty("IBAN", "varchar", 34, "W$IBAN", false, true, false));
				table.Properties.Add(new RecordProperty("FAX", "varchar", 80, "W$TELNR", false, true, false));
				table.Properties.Add(new RecordProperty("STRASSE", "varchar", 40, "W$NAME", false, false, false));
				table.Properties.Add(new RecordProperty("HNR", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("HNRTXT", "varchar", 40, "W$TEXT40", false, true, false));
				table.Properties.Add(new RecordProperty("ADRESSE", "varchar", 255, "", false, true, false));
				table.Properties.Add(new RecordProperty("GEBIET", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("ORTID", "integer", 4, "W$ID", false, false, false));
				table.Properties.Add(new RecordProperty("PLZ", "varchar", 6, "W$PLZ", false, false, false));
				table.Properties.Add(new RecordProperty("ORT", "varchar", 40, "W$NAME", false, false, false));
				table.Properties.Add(new RecordProperty("STAAT", "varchar", 3, "W$STAAT", false, false, false));
				table.Properties.Add(new RecordProperty("ORTGEMEINDENR", "integer", 4, "W$GEMEINDE", false, true, false));
				table.Properties.Add(new RecordProperty("BEZIRK", "varchar", 40, "W$TEXT40", false, true, false));
				table.Properties.Add(new RecordProperty("FBJAHR", "smallint", 2, "W$JAHR_N", false, true, false));
				table.Properties.Add(new RecordProperty("FBART", "varchar", 1, "", false, true, false));
				// FBINTERVALL passes false as the middle flag even though the columns around it
				// pass true. When these entries are reordered or copied, the flag has to stay with
				// this column and must not be taken from its neighbours.
				table.Properties.Add(new RecordProperty("FBINTERVALL", "smallint", 2, "W$FBINTERVALL", false, false, false));
				table.Properties.Add(new RecordProperty("KENNFARBE", "integer", 4, "W$FARBE_N", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTEKEHRUNG", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("ARBEITSSTATUS", "varchar", 12, "", false, true, false));
				table.Properties.Add(new RecordProperty("TERMINSTATUS", "varchar", 7, "", false, true, false));
				table.Properties.Add(new RecordProperty("TERMINFIXIERUNG", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("KONTROLLEKEHRUNG", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("SELEKTION", "varchar", 1024, "", false, true, false));
				// LETZTERTERMIN1 to LETZTERTERMIN7 are seven timestamp columns with identical
				// settings. Code that builds these names with a counter relies on the numbering
				// running from 1 to 7 without gaps.
				table.Properties.Add(new RecordProperty("LETZTERTERMIN1", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTERTERMIN2", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTERTERMIN3", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTERTERMIN4", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTERTERMIN5", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTERTERMIN6", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LETZTERTERMIN7", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("LASTCHANGED", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("STATUSID", "integer", 4, "W$REFID", false, true, false));
				// FREI1 to FREI15 are identical varchar(255) columns on the W$EINGABE domain. They
				// differ only in the number suffix, which has no zero padding, unlike the Z and B
				// families that follow.
				table.Properties.Add(new RecordProperty("FREI1", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI2", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI3", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI4", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI5", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI6", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI7", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI8", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI9", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI10", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI11", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI12", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI13", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI14", "varchar", 255, "W$EINGABE", false, true, false));
				table.Properties.Add(new RecordProperty("FREI15", "varchar", 255, "W$EINGABE", false, true, false));
				// Z01 to Z15 and B01 to B15 use two-digit suffixes with a leading zero. A name
				// built as "Z" plus a plain number, for example "Z1", would not match any column
				// defined here.
				table.Properties.Add(new RecordProperty("Z01", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z02", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z03", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z04", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z05", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z06", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z07", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z08", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z09", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z10", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z11", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z12", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z13", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z14", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("Z15", "numeric", 4, "W$KOMMA", false, true, false));
				table.Properties.Add(new RecordProperty("B01", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B02", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B03", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B04", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B05", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B06", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B07", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B08", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B09", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B10", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B11", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B12", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B13", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B14", "char", 1, "W$CHAR", false, true, false));
				table.Properties.Add(new RecordProperty("B15", "char", 1, "W$CHAR", false, true, false));
				// The order columns come next. BESTELLDATUM is a timestamp and BESTELLUNG1 to
				// BESTELLUNG4 are varchar(255) on W$TEXTLARGE. Like almost every column added
				// since KEHRBUCH, they pass true as the middle flag.
				table.Properties.Add(new RecordProperty("BESTELLDATUM", "timestamp", 8, "W$DATUM", false, true, false));
				table.Properties.Add(new RecordProperty("BESTELLUNG1", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("BESTELLUNG2", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("BESTELLUNG3", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("BESTELLUNG4", "varchar", 255, "W$TEXTLARGE", false, true, false));
				// BETRAG0 to BETRAG5 and ANZ0 to ANZ5 start counting at 0, not 1, so each family
				// has six members. BETRAG columns are decimal with size 8, while ANZ columns are
				// numeric with size 4 and pass an empty domain string.
				table.Properties.Add(new RecordProperty("BETRAG0", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("BETRAG1", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("BETRAG2", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("BETRAG3", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("BETRAG4", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("BETRAG5", "decimal", 8, "W$CURRENCY_N", false, true, false));
				table.Properties.Add(new RecordProperty("ANZ0", "numeric", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("ANZ1", "numeric", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("ANZ2", "numeric", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("ANZ3", "numeric", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("ANZ4", "numeric", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("ANZ5", "numeric", 4, "", false, true, false));
				table.Properties.Add(new RecordProperty("SUBDIR", "varchar", 20, "W$SUBDIR", false, true, false));
				table.Properties.Add(new RecordProperty("SUBDIRCREATED", "char", 1, "W$CHAR", false, true, false));
				// KEHRPLANANKUNDE is a W$BOOL_F column, so it passes false as the middle flag.
				// This differs from the text and blob columns around it, which pass true.
				table.Properties.Add(new RecordProperty("KEHRPLANANKUNDE", "char", 1, "W$BOOL_F", false, false, false));
				table.Properties.Add(new RecordProperty("TERMINANMERKUNG", "varchar", 255, "W$TEXTLARGE", false, true, false));
				table.Properties.Add(new RecordProperty("KEHRPLANTEXT", "blob sub_type 1", int.MaxValue, "", false, true, false));
				table.Properties.Add(new RecordProperty("WUNSCHTAG", "smallint", 2, "W$SHORTNUM_N", false, true, false));
				table.Properties.Add(new RecordProperty("MITARBEITERNOTIZ", "blob sub_type 1", int.MaxValue, "", false, true, false));
				// TOUR1 to TOUR6 are smallint columns on W$SHORTID_REF, paired by count with SORT1
				// to SORT6 below. Code that indexes them together relies on both families keeping
				// six members.
				table.Properties.Add(new RecordProperty("TOUR1", "smallint", 2, "W$SHORTID_REF", false, true, false));
				table.Properties.Add(new RecordProperty("TOUR2", "smallint", 2, "W$SHORTID_REF", false, true, false));
				table.Properties.Add(new RecordProperty("TOUR3", "smallint", 2, "W$SHORTID_REF", false, true, false));
				table.Properties.Add(new RecordProperty("TOUR4", "smallint", 2, "W$SHORTID_REF", false, true, false));
				table.Properties.Add(new RecordProperty("TOUR5", "smallint", 2, "W$SHORTID_REF", false, true, false));
				table.Properties.Add(new RecordProperty("TOUR6", "smallint", 2, "W$SHORTID_REF", false, true, false));
				table.Properties.Add(new RecordProperty("KEHRGANG", "varchar", 12, "", false, true, false));
				table.Properties.Add(new RecordProperty("TOURFOLGE", "varchar", 10, "W$KEHRBUCH", false, true, false));
				// SORT columns are declared as decimal with size 4. That differs from the BETRAG
				// decimals, which pass 8, so the size argument depends on the column and not only
				// on its SQL type.
				table.Properties.Add(new RecordProperty("SORT1", "decimal", 4, "W$SORT", false, true, false));
				table.Properties.Add(new RecordProperty("SORT2", "decimal", 4, "W$SORT", false, true, false));
				table.Properties.Add(new RecordProperty("SORT3", "decimal", 4, "W$SORT", false, true, false));
				table.Properties.Add(new RecordProperty("SORT4", "decimal", 4, "W$SORT", false, true, false));
				table.Properties.Add(new RecordProperty("SORT5", "decimal", 4, "W$SORT", false, true, false));
				table.Properties.Add(new RecordProperty("SORT6", "decimal", 4, "W$SORT", false, true, false));
				// This is the last column added. A new column placed after it keeps the position
				// of every existing column unchanged for any code that reads them by index.
				table.Properties.Add(new RecordProperty("INSKETCHCHIM", "char", 1, "W$BOOL_F", false, false, false));

			return table;
		}

        /// <summary>
        /// Builds a description of the Kesafanghersteller table for a particular database version.
        /// The column set comes from the DsTable built in QuaneNo.Base.TableFactory. It is passed
        /// through TableFactoryLegacy.ConvertTable together with dbVersion, and the converted
        /// result becomes the SqlGenerator. AutoGenerateChangeSql is set the same way as in the
        /// overload without a DbInfo argument, so the two results differ only in what SqlGenerator
        /// holds.
        /// </summary>
        public static TableDescription GetTableKesafanghersteller(DbInfo dbVersion)
        {
            var tab = new TableDescription("Kesafanghersteller");
            // The call is fully qualified because this class is also called TableFactory. Inside
            // it, an unqualified GetDsTableKesafanghersteller would be looked up on
            // ValreVio.TableFactory rather than on the QuaneNo.Base type that defines it.
            tab.SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, QuaneNo.Base.TableFactory.GetDsTableKesafanghersteller());
            tab.AutoGenerateChangeSql = true;
            return tab;
        }

		/// <summary>
		/// Version-independent overload. It assigns the unconverted DsTable from
		/// QuaneNo.Base.TableFactory to SqlGenerator, so DsTable must be assignable to that
		/// property just as ConvertTable's result is. The table name "Kesafanghersteller" is
		/// repeated literally in both overloads, so a rename has to change both strings.
		/// </summary>
		public static TableDescription GetTableKesafanghersteller()
		{
			var tab = new TableDescription("Kesafanghersteller");
			tab.SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableKesafanghersteller();
            tab.AutoGenerateChangeSql = true;
            return tab;
		}

		/// <summary>
		/// Takes the opposite order to the DbInfo overload of GetTableKesafanghersteller. It first
		/// builds the full unconverted TableDescription, with AutoGenerateChangeSql already set,
		/// and then passes the whole description to ConvertTable. Whatever TableDescription
		/// ConvertTable returns is handed straight back to the caller without further changes.
		/// </summary>
		public static TableDescription GetTableKesafangherstellerFix(DbInfo dbVersion)
		{
            return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableKesafanghersteller());
		}
    }
}
