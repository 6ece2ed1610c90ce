/*
 * Describes the OBJEKT, OPTIONS, ORT and Partei tables as schema objects and SQL descriptions for
 * the rest of TableFactory. A DsTable lists each column as a RecordProperty with its SQL type,
 * size, a W$ domain name and three flags. A TableDescription then does one of three things: it
 * uses that DsTable directly as its SqlGenerator, it uses a TableFactoryLegacy.ConvertTable result
 * for a given DbInfo, or it carries hand-written SELECT, INSERT, UPDATE and DELETE text with a
 * parameter list. For OPTIONS and ORT, every variant either comes from the same DsTable or mirrors
 * its columns, so a column added there must also go into the matching Fix statements and
 * parameters. No method here reads or writes a field; each builds its description anew on every
 * call.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using QuaneNo.Base.TablesEnhanced;

namespace QuaneNo.Base
{
	public partial class TableFactory
	{
		
	/// <summary>
	/// This is the only method here for OBJEKT, and it returns the bare DsTable column layout with
	/// no TableDescription around it.
	/// </summary>
	public static DsTable GetDsTableObjekt()
	{
		// The DsTable gets the upper-case database table name. The TableDescription builders below
		// use a mixed-case logical name such as "Options" instead.
		DsTable resn = new MeldaVex.DBConnection.DsTable("OBJEKT");
		// Each RecordProperty gives the column name, the SQL type and a size, then a domain name
		// and three flags. The size is bytes for fixed types (integer 4, smallint 2, timestamp 8)
		// and character length for varchar. NUMMER is the only OBJEKT column with the first flag
		// set. The same flag marks NAME in OPTIONS and ID in ORT, which are the columns the
		// hand-written Fix statements use in their WHERE clauses.
		resn.Properties.Add(new RecordProperty("NUMMER", "varchar", 10, "W$OBJNR", true, false, false, null));
		resn.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", false, false, false, null));
		// BEWOHNER shares the W$ID domain with ID. KUNDE on the next line shares W$OBJNR and
		// varchar(10) with NUMMER, so these columns hold values of the same type and width as
		// those keys.
		resn.Properties.Add(new RecordProperty("BEWOHNER", "integer", 4, "W$ID", false, false, false, null));
		resn.Properties.Add(new RecordProperty("KUNDE", "varchar", 10, "W$OBJNR", false, false, false, null));
		resn.Properties.Add(new RecordProperty("PREISKLASSE", "smallint", 2, "W$SHORTID", false, false, false, null));
		resn.Properties.Add(new RecordProperty("BEARBEITUNG", "timestamp", 8, "W$DATUM_NOW", false, false, false, null));
		resn.Properties.Add(new RecordProperty("ALIQUOT", "char", 1, "W$BOOL_F", false, false, false, null));
		resn.Properties.Add(new RecordProperty("FIRMA", "smallint", 2, "W$SHORTNUM", false, false, false, null));
		resn.Properties.Add(new RecordProperty("MODUS", "smallint", 2, "W$MODUS", false, false, false, null));
		resn.Properties.Add(new RecordProperty("KEHRBUCH", "varchar", 10, "W$KEHRBUCH", false, true, false, null));
		resn.Properties.Add(new RecordProperty("MITARBEITER", "char", 1, "W$GESELLE", false, false, false, null));
		resn.Properties.Add(new RecordProperty("WEGZEIT", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("PAUSCHALBETRAG", "decimal", 8, "W$CURRENCY_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("ABRECHNEN", "char", 1, "W$BOOL_T", false, false, false, null));
		resn.Properties.Add(new RecordProperty("SUCHCODE", "varchar", 40, "W$TEXT40", false, true, false, null));
		// FREITEXT and the other "blob sub_type 1" columns are Firebird text blobs. Their size is
		// given as int.MaxValue (2147483647) instead of a fixed width, and their domain name is
		// empty. BAUJAHR, FBART, SELEKTION, AGWROBJNR, AGWRSUBCODE, LATITUDE and LONGITUDE also
		// have an empty domain name.
		resn.Properties.Add(new RecordProperty("FREITEXT", "blob sub_type 1", 2147483647, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BAUJAHR", "integer", 4, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("GEOHOEHE", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("OBJEKTTYP", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BESITZER", "integer", 4, "W$REFID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("OBJGEB", "numeric", 4, "W$PROZENT_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("KEHRKARTE", "char", 1, "W$BOOL_T", false, false, false, null));
		resn.Properties.Add(new RecordProperty("TEXT", "blob sub_type 1", 2147483647, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("AUFNAHME", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("JAHRESABSCHLUSS", "char", 1, "W$BOOL_T", false, false, false, null));
		resn.Properties.Add(new RecordProperty("ROUTE", "integer", 4, "W$REFID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("QUITTIERUNG", "char", 1, "W$BOOL_F", false, false, false, null));
		resn.Properties.Add(new RecordProperty("GEMEINDENR", "integer", 4, "W$GEMEINDE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("DRUCKTERMINE", "char", 1, "W$BOOL_F", false, false, false, null));
		resn.Properties.Add(new RecordProperty("FEUERBESCHAU", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("MESSUNG", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("VEREINBARUNG", "blob sub_type 1", 2147483647, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("DRUCKKEHRTERMINE", "char", 1, "W$BOOL_F", false, false, false, null));
		resn.Properties.Add(new RecordProperty("HK", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("AKTIVIERT", "char", 1, "W$BOOL_T", false, false, false, null));
		resn.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$JAHR", false, false, false, null));
		resn.Properties.Add(new RecordProperty("SAMMELNR", "varchar", 10, "W$SAMMELNR", false, false, false, null));
		resn.Properties.Add(new RecordProperty("KEHRKUNDE", "char", 1, "W$BOOL_T", false, false, false, null));
		resn.Properties.Add(new RecordProperty("VONZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BISZEIT", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("OUTLOOKID", "varchar", 255, "W$OUTLOOKID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("OBJEKTART", "varchar", 40, "W$TEXT40", false, true, false, null));
		resn.Properties.Add(new RecordProperty("PERADRESSE", "char", 1, "W$BOOL_F", false, false, false, null));
		resn.Properties.Add(new RecordProperty("INTERNEBEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("KTMAIL", "char", 1, "W$BOOL_F", false, false, false, null));
		// LASTCHANGEID has the same type, domain and flags as the LASTCHANGEID column of ORT
		// below.
		resn.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("STRINGFELD", "blob sub_type 1", 2147483647, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTEKEHRUNG", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("STATUSID", "integer", 4, "W$REFID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("ROUTE2", "integer", 4, "W$REFID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("ROUTE3", "integer", 4, "W$REFID", false, true, false, null));
		// MITARBEITER2 and MITARBEITER3 use W$GESELLE_N with the second flag true. MITARBEITER
		// itself uses W$GESELLE with that flag false, so copying the base column's settings would
		// not reproduce these.
		resn.Properties.Add(new RecordProperty("MITARBEITER2", "char", 1, "W$GESELLE_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("MITARBEITER3", "char", 1, "W$GESELLE_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("KENNFARBE", "integer", 4, "W$FARBE_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FBJAHR", "smallint", 2, "W$JAHR_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FBART", "varchar", 1, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FBINTERVALL", "smallint", 2, "W$FBINTERVALL", false, false, false, null));
		resn.Properties.Add(new RecordProperty("GWZ1", "integer", 4, "W$GWZ1", false, true, false, null));
		resn.Properties.Add(new RecordProperty("GWZ2", "integer", 4, "W$GWZ2", false, true, false, null));
		resn.Properties.Add(new RecordProperty("GWZ3", "integer", 4, "W$GWZ3", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN1", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN2", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN3", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN4", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN5", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN6", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LETZTERTERMIN7", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("SELEKTION", "varchar", 1024, "", false, true, false, null));
		// B01–B15, Z01–Z15 and FREI1–FREI15 are three runs of fifteen columns each. Within a run
		// the type, size, domain and flags are identical, so a new member should copy them
		// exactly.
		resn.Properties.Add(new RecordProperty("B01", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B02", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B03", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B04", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B05", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B06", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B07", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B08", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B09", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B10", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B11", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B12", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B13", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B14", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("B15", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z01", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z02", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z03", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z04", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z05", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z06", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z07", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z08", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z09", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z10", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z11", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z12", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z13", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z14", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("Z15", "numeric", 4, "W$KOMMA", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI1", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI2", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI3", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI4", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI5", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI6", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI7", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI8", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI9", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI10", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI11", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI12", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI13", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI14", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("FREI15", "varchar", 255, "W$EINGABE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("SUBDIR", "varchar", 20, "W$SUBDIR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("SUBDIRCREATED", "char", 1, "W$CHAR", false, true, false, null));
		resn.Properties.Add(new RecordProperty("KEHRPLANANKUNDE", "char", 1, "W$BOOL_F", false, false, false, null));
		resn.Properties.Add(new RecordProperty("TERMINANMERKUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("KEHRPLANTEXT", "blob sub_type 1", 2147483647, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("WUNSCHTAG", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BEZIRKSKENNZIFFER", "integer", 4, "W$GWZ1", false, true, false, null));
		resn.Properties.Add(new RecordProperty("GWRCODE", "varchar", 40, "W$TEXT40", false, true, false, null));
		resn.Properties.Add(new RecordProperty("MITARBEITERNOTIZ", "blob sub_type 1", 2147483647, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BESTELLDATUM", "timestamp", 8, "W$DATUM", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BESTELLUNG1", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BESTELLUNG2", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BESTELLUNG3", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BESTELLUNG4", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("AGWROBJNR", "varchar", 10, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("AGWRSUBCODE", "varchar", 4, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("INSKETCHCHIM", "char", 1, "W$BOOL_F", false, false, false, null));
		// LATITUDE and LONGITUDE are the only double precision columns, at 8 bytes each and
		// without a domain name.
		resn.Properties.Add(new RecordProperty("LATITUDE", "double precision", 8, "", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LONGITUDE", "double precision", 8, "", false, true, false, null));
		return resn;
	}

		/// <summary>
		/// Builds the OPTIONS description for a particular database. The DsTable from
		/// GetDsTableOptions goes through TableFactoryLegacy.ConvertTable with dbVersion, and the
		/// result becomes the SqlGenerator, so the statements come from the column list rather than
		/// from fixed text.
		/// </summary>
		public static TableDescription GetTableOptions(DbInfo dbVersion)
		{
			TableDescription resn = new TableDescription("Options");
			resn.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableOptions());
			// Every description this file constructs itself sets AutoGenerateChangeSql to true,
			// both the generator-based ones and the hand-written Fix ones.
			resn.AutoGenerateChangeSql = true;
			return resn;
		}

		/// <summary>
		/// The version-independent variant uses the raw DsTable as SqlGenerator with no
		/// ConvertTable step, so the column list is used exactly as GetDsTableOptions declares it.
		/// </summary>
		public static TableDescription GetTableOptions()
		{
			TableDescription resn = new TableDescription("Options");
			resn.SqlGenerator = GetDsTableOptions();
			resn.AutoGenerateChangeSql = true;
			return resn;
		}
		/// <summary>
		/// Despite the Fix name, this does not use the hand-written statements of
		/// GetTableOptionsFix(). It passes the generator-based description from GetTableOptions()
		/// to ConvertTable for dbVersion, so its input carries the DsTable generator rather than
		/// fixed SQL.
		/// </summary>
		public static TableDescription GetTableOptionsFix(DbInfo dbVersion)
		{
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableOptions());
		}

		/// <summary>
		/// Hand-written SQL for OPTIONS that bypasses DsTable and ConvertTable. Its columns appear
		/// in the same order as in GetDsTableOptions (NAME, WERT, ID), and each @ parameter stands
		/// for one column.
		/// </summary>
		public static TableDescription GetTableOptionsFix()
		{
			TableDescription table = new TableDescription("Options");
				// The SELECT has neither WHERE nor ORDER BY, so it reads every OPTIONS row in
				// whatever order the database returns them.
				table.SqlSelect = @"SELECT NAME, WERT, ID
							FROM OPTIONS";
				table.SqlInsert = @"INSERT INTO OPTIONS (
							NAME, WERT, ID)
							VALUES (
							@Name, @Wert, @Id)";
				// @Name fills both the SET list and the WHERE clause, so an update can change WERT
				// and ID but never a row's NAME. For example, an update with @Name "X" rewrites
				// the row whose NAME is already "X". Renaming therefore takes a delete followed by
				// an insert.
				table.SqlUpdate = @"UPDATE OPTIONS SET
							NAME=@Name, WERT=@Wert, ID=@Id
							WHERE NAME=@Name";
				// Deletion is keyed on NAME alone, the column that carries the first flag in
				// GetDsTableOptions.
				table.SqlDelete = @"DELETE FROM OPTIONS WHERE NAME=@Name";
				// The parameter sizes repeat the DsTable widths: @Name 40 for NAME varchar(40) and
				// @Wert 255 for WERT varchar(255). @Id is Int32 with no size because ID is a
				// 4-byte integer. Changing a column width means updating both places.
				table.Parameters.Add(new SqlParameterData("@Name", DbType.String, 40));
				table.Parameters.Add(new SqlParameterData("@Wert", DbType.String, 255));
				table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
				// Set only once all three parameters are in the list, as every hand-written
				// variant here does.
				table.ParameterCreated = true;
				table.AutoGenerateChangeSql = true;
				return table;
		}

	/// <summary>
	/// NAME carries the key flag that matches the WHERE NAME clauses above. ID uses the W$LOGID
	/// domain, whereas ID in ORT uses W$ID.
	/// </summary>
	public static DsTable GetDsTableOptions()
	{
		DsTable resn = new MeldaVex.DBConnection.DsTable("OPTIONS");
		resn.Properties.Add(new RecordProperty("NAME", "varchar", 40, "W$NAME", true, false, false, null));
		resn.Properties.Add(new RecordProperty("WERT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("ID", "integer", 4, "W$LOGID", false, false, false, null));
		return resn;
	}

		/// <summary>
		/// Same pattern as GetTableOptions(DbInfo), for ORT: the DsTable from GetDsTableOrt is
		/// converted for dbVersion and becomes the generator.
		/// </summary>
		public static TableDescription GetTableOrt(DbInfo dbVersion)
		{
			TableDescription resn = new TableDescription("Ort");
			resn.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableOrt());
			resn.AutoGenerateChangeSql = true;
			return resn;
		}

		/// <summary>
		/// Unconverted ORT variant, with the raw DsTable from GetDsTableOrt as the generator.
		/// </summary>
		public static TableDescription GetTableOrt()
		{
			TableDescription resn = new TableDescription("Ort");
			resn.SqlGenerator = GetDsTableOrt();
			resn.AutoGenerateChangeSql = true;
			return resn;
		}
		/// <summary>
		/// Like GetTableOptionsFix(DbInfo), this converts the generator-based GetTableOrt() for
		/// dbVersion, not the hand-written statements of GetTableOrtFix().
		/// </summary>
		public static TableDescription GetTableOrtFix(DbInfo dbVersion)
		{
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableOrt());
		}

		/// <summary>
		/// Hand-written SQL for ORT. Its nine columns follow the order of GetDsTableOrt in every
		/// statement and in the parameter list.
		/// </summary>
		public static TableDescription GetTableOrtFix()
		{
			TableDescription table = new TableDescription("Ort");
				// Like the OPTIONS SELECT, this reads all rows with no filter and no ordering.
				table.SqlSelect = @"SELECT ID, PLZ, STAAT, ORT, GEMEINDENR, LASTCHANGEID, VORWAHL, ORTKENNZIFFER, BEZIRK
							FROM ORT";
				table.SqlInsert = @"INSERT INTO ORT (
							ID, PLZ, STAAT, ORT, GEMEINDENR, LASTCHANGEID, VORWAHL, ORTKENNZIFFER, BEZIRK)
							VALUES (
							@Id, @Plz, @Staat, @Ort, @Gemeindenr, @Lastchangeid, @Vorwahl, @Ortkennziffer, @Bezirk)";
				// ID=@Id in the SET list uses the same parameter as WHERE ID=@Id, so the
				// assignment leaves ID unchanged. ID is the key-flagged column in GetDsTableOrt
				// and the only column DELETE filters on.
				table.SqlUpdate = @"UPDATE ORT SET
							ID=@Id, PLZ=@Plz, STAAT=@Staat, ORT=@Ort, GEMEINDENR=@Gemeindenr, LASTCHANGEID=@Lastchangeid, VORWAHL=@Vorwahl, ORTKENNZIFFER=@Ortkennziffer, BEZIRK=@Bezirk
							WHERE ID=@Id";
				table.SqlDelete = @"DELETE FROM ORT WHERE ID=@Id";
				// The sizes mirror the DsTable: @Plz 6, @Staat 3, @Ort 40, @Vorwahl 20 and @Bezirk
				// 40 match the varchar widths there. The four Int32 parameters match the four
				// integer columns ID, GEMEINDENR, LASTCHANGEID and ORTKENNZIFFER.
				table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
				table.Parameters.Add(new SqlParameterData("@Plz", DbType.String, 6));
				table.Parameters.Add(new SqlParameterData("@Staat", DbType.String, 3));
				table.Parameters.Add(new SqlParameterData("@Ort", DbType.String, 40));
				table.Parameters.Add(new SqlParameterData("@Gemeindenr", DbType.Int32));
				table.Parameters.Add(new SqlParameterData("@Lastchangeid", DbType.Int32));
				table.Parameters.Add(new SqlParameterData("@Vorwahl", DbType.String, 20));
				table.Parameters.Add(new SqlParameterData("@Ortkennziffer", DbType.Int32));
				table.Parameters.Add(new SqlParameterData("@Bezirk", DbType.String, 40));
				table.ParameterCreated = true;
				table.AutoGenerateChangeSql = true;
				return table;
		}

	/// <summary>
	/// ORT is keyed on ID, and ORT is both the table name and the name of one of its columns.
	/// GEMEINDENR uses W$GEMEINDE, as GEMEINDENR in OBJEKT does. ORTKENNZIFFER reuses W$GWZ1, the
	/// domain OBJEKT gives to GWZ1 and BEZIRKSKENNZIFFER.
	/// </summary>
	public static DsTable GetDsTableOrt()
	{
		DsTable resn = new MeldaVex.DBConnection.DsTable("ORT");
		resn.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
		resn.Properties.Add(new RecordProperty("PLZ", "varchar", 6, "W$PLZ", false, false, false, null));
		resn.Properties.Add(new RecordProperty("STAAT", "varchar", 3, "W$STAAT", false, false, false, null));
		resn.Properties.Add(new RecordProperty("ORT", "varchar", 40, "W$NAME", false, false, false, null));
		resn.Properties.Add(new RecordProperty("GEMEINDENR", "integer", 4, "W$GEMEINDE", false, true, false, null));
		resn.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
		resn.Properties.Add(new RecordProperty("VORWAHL", "varchar", 20, "W$TEXT20", false, true, false, null));
		resn.Properties.Add(new RecordProperty("ORTKENNZIFFER", "integer", 4, "W$GWZ1", false, true, false, null));
		resn.Properties.Add(new RecordProperty("BEZIRK", "varchar", 40, "W$TEXT40", false, true, false, null));
		return resn;
	}

		/// <summary>
		/// Partei follows the same converted-generator pattern as OPTIONS and ORT, with
		/// GetDsTablePartei passed through ConvertTable for dbVersion.
		/// </summary>
		public static TableDescription GetTablePartei(DbInfo dbVersion)
		{
			TableDescription resn = new TableDescription("Partei");
			resn.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTablePartei());
			resn.AutoGenerateChangeSql = true;
			return resn;
		}

		/// <summary>
		/// Unconverted Partei variant, with GetDsTablePartei used directly as the SqlGenerator.
		/// </summary>
		public static TableDescription GetTablePartei()
		{
			TableDescription resn = new TableDescription("Partei");
			resn.SqlGenerator = GetDsTablePartei();
			resn.AutoGenerateChangeSql = true;
			return resn;
		}
		/// <summary>
		/// This converts the generator-based GetTablePartei() for dbVersion, as the other
		/// Fix(DbInfo) methods do, rather than any fixed SQL text.
		/// </summary>
		public static TableDescription GetTableParteiFix(DbInfo dbVersion)
		{
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTablePartei());
		}
	}
}
