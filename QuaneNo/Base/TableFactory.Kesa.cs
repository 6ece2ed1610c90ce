/*
 * Builds TableDescription and DsTable objects for five tables: KESAFANGHERSTELLER, KESAFANGTYPEN,
 * KESAKATEGORIE, KESAKESSELHERSTELLER and KESAKESSELTYPEN. A table can be described in two ways. A
 * "Fix" method without arguments supplies hand-written SELECT, INSERT, UPDATE and DELETE text with
 * a typed parameter list. Alternatively, a GetDsTable method lists one RecordProperty per column,
 * and that list is given to a TableDescription as its SqlGenerator. Overloads that take a DbInfo
 * pass either the DsTable or the generator-based description through
 * TableFactoryLegacy.ConvertTable together with that DbInfo. The class declares no fields, so the
 * methods share no state and can be called in any order.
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
		/// Hand-written description of KESAFANGHERSTELLER. The six columns appear in the same order
		/// in the SELECT, INSERT and UPDATE text, and the parameter list below follows that order.
		/// Adding or renaming a column means editing all four SQL strings, this parameter list and
		/// GetDsTableKesafanghersteller together.
		/// </summary>
		public static TableDescription GetTableKesafangherstellerFix() {

			TableDescription tableDescription = new TableDescription("Kesafanghersteller");
				// The SELECT has no WHERE or ORDER BY, so it returns every row in whatever order
				// the database yields.
				tableDescription.SqlSelect = 
							@"SELECT ID, KURZBEZEICHNUNG, NAME, NAME2, STRASSE, PLZORT
							FROM KESAFANGHERSTELLER";

				tableDescription.SqlInsert = 
							@"INSERT INTO KESAFANGHERSTELLER (
							ID, KURZBEZEICHNUNG, NAME, NAME2, STRASSE, PLZORT)
							VALUES (
							@Id, @Kurzbezeichnung, @Name, @Name2, @Strasse, @Plzort)";

				// The SET list also assigns ID from @Id, the same parameter the WHERE clause
				// matches on. The key is therefore written back unchanged, and a row's ID cannot
				// be altered through this statement.
				tableDescription.SqlUpdate =
							@"UPDATE KESAFANGHERSTELLER SET
							ID=@Id, KURZBEZEICHNUNG=@Kurzbezeichnung, NAME=@Name, NAME2=@Name2, STRASSE=@Strasse, PLZORT=@Plzort
							WHERE ID=@Id";

				// Deletes by ID alone. ID is also the only column with the first boolean set to
				// true in GetDsTableKesafanghersteller.
				tableDescription.SqlDelete =
							@"DELETE FROM KESAFANGHERSTELLER WHERE ID=@Id";

				// Each name here must match a placeholder in the SQL text above, including the @
				// prefix. Int32 corresponds to the "integer" column of size 4 in the DsTable, and
				// String with 255 corresponds to varchar of size 255.
				tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
				tableDescription.Parameters.Add(new SqlParameterData("@Kurzbezeichnung", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Name", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Name2", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Strasse", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Plzort", DbType.String, 255));
				// Set after the last Add, once all six parameters are in the list.
				tableDescription.ParameterCreated = true;

				tableDescription.AutoGenerateChangeSql = true;

			return tableDescription;
		}

		public static DsTable GetDsTableKesafanghersteller() {

			DsTable dsTable = new DsTable("KESAFANGHERSTELLER");
				dsTable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
				dsTable.Properties.Add(new RecordProperty("KURZBEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("NAME", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("NAME2", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("STRASSE", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("PLZORT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));

			return dsTable;
		}

		/// <summary>
		/// No SQL text or parameters are set here. The SqlGenerator is whatever
		/// TableFactoryLegacy.ConvertTable returns for dbVersion and the KESAFANGTYPEN DsTable.
		/// </summary>
		public static TableDescription GetTableKesafangtypen(DbInfo dbVersion) {
			return new TableDescription("Kesafangtypen") { SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableKesafangtypen()), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Same as the overload above, except that the DsTable is handed to SqlGenerator without
		/// going through ConvertTable.
		/// </summary>
		public static TableDescription GetTableKesafangtypen() {
			return new TableDescription("Kesafangtypen") { SqlGenerator = GetDsTableKesafangtypen(), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Converts the generator-based description from GetTableKesafangtypen(), not the
		/// hand-written one from GetTableKesafangtypenFix(). The SQL strings in that method
		/// therefore play no part in this result.
		/// </summary>
		public static TableDescription GetTableKesafangtypenFix(DbInfo dbVersion) {

			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableKesafangtypen());
		}

		/// <summary>
		/// Hand-written KESAFANGTYPEN description with 21 columns and 21 matching parameters, in
		/// the same order in every statement. Unlike the other tables here, rows are identified by
		/// two columns.
		/// </summary>
		public static TableDescription GetTableKesafangtypenFix() {

			TableDescription tableDescription = new TableDescription("Kesafangtypen");
				tableDescription.SqlSelect = 
							@"SELECT ID, HERSTELLERID, KATEGORIEID, BEZEICHNUNG, BEZEICHNUNGB, BEZEICHNUNGC, KLASSTEMP, KLASSDRUCK, KLASSTROCKENFEUCHT, KORROSIONSWID, RUSSBRANDBEST, KONFORMITAET, ZERTGEGENSTAND, ZERTGUELTIG, ZULASSUNG, ZUSZULASSUNG, LEISTA, LEISTB, CEZEICHEN, ZULASSUNGA, ZULASSUNGB
							FROM KESAFANGTYPEN";

				tableDescription.SqlInsert = 
							@"INSERT INTO KESAFANGTYPEN (
							ID, HERSTELLERID, KATEGORIEID, BEZEICHNUNG, BEZEICHNUNGB, BEZEICHNUNGC, KLASSTEMP, KLASSDRUCK, KLASSTROCKENFEUCHT, KORROSIONSWID, RUSSBRANDBEST, KONFORMITAET, ZERTGEGENSTAND, ZERTGUELTIG, ZULASSUNG, ZUSZULASSUNG, LEISTA, LEISTB, CEZEICHEN, ZULASSUNGA, ZULASSUNGB)
							VALUES (
							@Id, @Herstellerid, @Kategorieid, @Bezeichnung, @Bezeichnungb, @Bezeichnungc, @Klasstemp, @Klassdruck, @Klasstrockenfeucht, @Korrosionswid, @Russbrandbest, @Konformitaet, @Zertgegenstand, @Zertgueltig, @Zulassung, @Zuszulassung, @Leista, @Leistb, @Cezeichen, @Zulassunga, @Zulassungb)";

				// Rows are matched on ID and HERSTELLERID together. Both also appear in the SET
				// list, fed from the same parameters, so neither key part changes on update. For
				// example, @Id=7 with @Herstellerid=3 touches only the row with ID 7 and
				// HERSTELLERID 3, and leaves a row with ID 7 and HERSTELLERID 4 alone.
				tableDescription.SqlUpdate =
							@"UPDATE KESAFANGTYPEN SET
							ID=@Id, HERSTELLERID=@Herstellerid, KATEGORIEID=@Kategorieid, BEZEICHNUNG=@Bezeichnung, BEZEICHNUNGB=@Bezeichnungb, BEZEICHNUNGC=@Bezeichnungc, KLASSTEMP=@Klasstemp, KLASSDRUCK=@Klassdruck, KLASSTROCKENFEUCHT=@Klasstrockenfeucht, KORROSIONSWID=@Korrosionswid, RUSSBRANDBEST=@Russbrandbest, KONFORMITAET=@Konformitaet, ZERTGEGENSTAND=@Zertgegenstand, ZERTGUELTIG=@Zertgueltig, ZULASSUNG=@Zulassung, ZUSZULASSUNG=@Zuszulassung, LEISTA=@Leista, LEISTB=@Leistb, CEZEICHEN=@Cezeichen, ZULASSUNGA=@Zulassunga, ZULASSUNGB=@Zulassungb
							WHERE ID=@Id AND HERSTELLERID=@Herstellerid";

				// Uses the same two-column match as the UPDATE, so only rows agreeing on both
				// values are removed.
				tableDescription.SqlDelete =
							@"DELETE FROM KESAFANGTYPEN WHERE ID=@Id AND HERSTELLERID=@Herstellerid";

				// @Id and @Herstellerid are both Int32, matching the two integer key columns of
				// size 4 in GetDsTableKesafangtypen.
				tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
				tableDescription.Parameters.Add(new SqlParameterData("@Herstellerid", DbType.Int32));
				// Int16 corresponds to the smallint KATEGORIEID column, and it is the same type as
				// @Id in GetTableKesakategorieFix.
				tableDescription.Parameters.Add(new SqlParameterData("@Kategorieid", DbType.Int16));
				tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnungb", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnungc", DbType.String, 255));
				// These five parameters are capped at 10 characters, matching their varchar
				// columns of size 10. All other text parameters in this method allow 255.
				tableDescription.Parameters.Add(new SqlParameterData("@Klasstemp", DbType.String, 10));
				tableDescription.Parameters.Add(new SqlParameterData("@Klassdruck", DbType.String, 10));
				tableDescription.Parameters.Add(new SqlParameterData("@Klasstrockenfeucht", DbType.String, 10));
				tableDescription.Parameters.Add(new SqlParameterData("@Korrosionswid", DbType.String, 10));
				tableDescription.Parameters.Add(new SqlParameterData("@Russbrandbest", DbType.String, 10));
				tableDescription.Parameters.Add(new SqlParameterData("@Konformitaet", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Zertgegenstand", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Zertgueltig", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Zulassung", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Zuszulassung", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Leista", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Leistb", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Cezeichen", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Zulassunga", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Zulassungb", DbType.String, 255));
				// Set only after all 21 parameters have been added.
				tableDescription.ParameterCreated = true;

				tableDescription.AutoGenerateChangeSql = true;

			return tableDescription;
		}

		/// <summary>
		/// Column list for KESAFANGTYPEN that GetTableKesafangtypen uses as its SqlGenerator.
		/// </summary>
		public static DsTable GetDsTableKesafangtypen() {

			DsTable dsTable = new DsTable("KESAFANGTYPEN");
				// ID and HERSTELLERID are the two entries with the first boolean true, the same
				// pair used in the hand-written WHERE clauses.
				dsTable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
				dsTable.Properties.Add(new RecordProperty("HERSTELLERID", "integer", 4, "W$ID", true, false, false, null));
				// As with every non-key column in this file, the first boolean is false and the
				// second true. KATEGORIEID is the only numeric non-key column in this list.
				dsTable.Properties.Add(new RecordProperty("KATEGORIEID", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("BEZEICHNUNGB", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("BEZEICHNUNGC", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				// Size 10 here must stay equal to the 10 given for @Klasstemp and its four
				// neighbours in GetTableKesafangtypenFix.
				dsTable.Properties.Add(new RecordProperty("KLASSTEMP", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("KLASSDRUCK", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("KLASSTROCKENFEUCHT", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("KORROSIONSWID", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("RUSSBRANDBEST", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("KONFORMITAET", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("ZERTGEGENSTAND", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("ZERTGUELTIG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("ZULASSUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("ZUSZULASSUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("LEISTA", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("LEISTB", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("CEZEICHEN", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("ZULASSUNGA", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("ZULASSUNGB", "varchar", 255, "W$TEXTLARGE", false, true, false, null));

			return dsTable;
		}

		/// <summary>
		/// Generator-based KESAKATEGORIE description, converted with dbVersion through
		/// TableFactoryLegacy.ConvertTable.
		/// </summary>
		public static TableDescription GetTableKesakategorie(DbInfo dbVersion) {
			return new TableDescription("Kesakategorie") { SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableKesakategorie()), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Uses the KESAKATEGORIE DsTable directly as SqlGenerator, without conversion.
		/// </summary>
		public static TableDescription GetTableKesakategorie() {
			return new TableDescription("Kesakategorie") { SqlGenerator = GetDsTableKesakategorie(), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Like the other DbInfo "Fix" overloads, this converts the generator-based description
		/// rather than the hand-written one below.
		/// </summary>
		public static TableDescription GetTableKesakategorieFix(DbInfo dbVersion) {

			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableKesakategorie());
		}

		public static TableDescription GetTableKesakategorieFix() {

			TableDescription tableDescription = new TableDescription("Kesakategorie");
				tableDescription.SqlSelect = 
							@"SELECT ID, BEZEICHNUNG
							FROM KESAKATEGORIE";

				tableDescription.SqlInsert = 
							@"INSERT INTO KESAKATEGORIE (
							ID, BEZEICHNUNG)
							VALUES (
							@Id, @Bezeichnung)";

				// As elsewhere, ID is assigned from the same @Id it is matched on, so only
				// BEZEICHNUNG effectively changes.
				tableDescription.SqlUpdate =
							@"UPDATE KESAKATEGORIE SET
							ID=@Id, BEZEICHNUNG=@Bezeichnung
							WHERE ID=@Id";

				tableDescription.SqlDelete =
							@"DELETE FROM KESAKATEGORIE WHERE ID=@Id";

				// Int16 matches the smallint ID of size 2 declared in GetDsTableKesakategorie.
				tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int16));
				tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 255));
				tableDescription.ParameterCreated = true;

				tableDescription.AutoGenerateChangeSql = true;

			return tableDescription;
		}

		/// <summary>
		/// Column list for KESAKATEGORIE with ID as the single key column.
		/// </summary>
		public static DsTable GetDsTableKesakategorie() {

			DsTable dsTable = new DsTable("KESAKATEGORIE");
				// The key is a smallint with size 2 and the name W$SHORTNUM. This is a different
				// W$ name from the W$SHORTNUM_N given to KATEGORIEID in KESAFANGTYPEN.
				dsTable.Properties.Add(new RecordProperty("ID", "smallint", 2, "W$SHORTNUM", true, false, false, null));
				dsTable.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));

			return dsTable;
		}

		/// <summary>
		/// Generator-based KESAKESSELHERSTELLER description, converted with dbVersion.
		/// </summary>
		public static TableDescription GetTableKesakesselhersteller(DbInfo dbVersion) {
			return new TableDescription("Kesakesselhersteller") { SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableKesakesselhersteller()), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Uses the KESAKESSELHERSTELLER DsTable directly as SqlGenerator.
		/// </summary>
		public static TableDescription GetTableKesakesselhersteller() {
			return new TableDescription("Kesakesselhersteller") { SqlGenerator = GetDsTableKesakesselhersteller(), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Converts the result of GetTableKesakesselhersteller(), not
		/// GetTableKesakesselherstellerFix().
		/// </summary>
		public static TableDescription GetTableKesakesselherstellerFix(DbInfo dbVersion) {

			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableKesakesselhersteller());
		}

		/// <summary>
		/// Same columns, parameter types and single ID key as GetTableKesafangherstellerFix; only
		/// the table name differs. A change to one is not reflected in the other.
		/// </summary>
		public static TableDescription GetTableKesakesselherstellerFix() {

			TableDescription tableDescription = new TableDescription("Kesakesselhersteller");
				tableDescription.SqlSelect = 
							@"SELECT ID, KURZBEZEICHNUNG, NAME, NAME2, STRASSE, PLZORT
							FROM KESAKESSELHERSTELLER";

				tableDescription.SqlInsert = 
							@"INSERT INTO KESAKESSELHERSTELLER (
							ID, KURZBEZEICHNUNG, NAME, NAME2, STRASSE, PLZORT)
							VALUES (
							@Id, @Kurzbezeichnung, @Name, @Name2, @Strasse, @Plzort)";

				tableDescription.SqlUpdate =
							@"UPDATE KESAKESSELHERSTELLER SET
							ID=@Id, KURZBEZEICHNUNG=@Kurzbezeichnung, NAME=@Name, NAME2=@Name2, STRASSE=@Strasse, PLZORT=@Plzort
							WHERE ID=@Id";

				tableDescription.SqlDelete =
							@"DELETE FROM KESAKESSELHERSTELLER WHERE ID=@Id";

				// Parameter order follows the column order of the INSERT above.
				tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
				tableDescription.Parameters.Add(new SqlParameterData("@Kurzbezeichnung", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Name", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Name2", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Strasse", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Plzort", DbType.String, 255));
				tableDescription.ParameterCreated = true;

				tableDescription.AutoGenerateChangeSql = true;

			return tableDescription;
		}

		/// <summary>
		/// Column for column identical to GetDsTableKesafanghersteller, with only the table name
		/// changed.
		/// </summary>
		public static DsTable GetDsTableKesakesselhersteller() {

			DsTable dsTable = new DsTable("KESAKESSELHERSTELLER");
				dsTable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
				dsTable.Properties.Add(new RecordProperty("KURZBEZEICHNUNG", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("NAME", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("NAME2", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("STRASSE", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
				dsTable.Properties.Add(new RecordProperty("PLZORT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));

			return dsTable;
		}

		/// <summary>
		/// Generator-based KESAKESSELTYPEN description, built from GetDsTableKesakesseltypen and
		/// converted with dbVersion.
		/// </summary>
		public static TableDescription GetTableKesakesseltypen(DbInfo dbVersion) {
			return new TableDescription("Kesakesseltypen") { SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableKesakesseltypen()), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Uses GetDsTableKesakesseltypen directly as SqlGenerator, without conversion.
		/// </summary>
		public static TableDescription GetTableKesakesseltypen() {
			return new TableDescription("Kesakesseltypen") { SqlGenerator = GetDsTableKesakesseltypen(), AutoGenerateChangeSql = true };
		}

		/// <summary>
		/// Converts the generator-based description from GetTableKesakesseltypen(), not the
		/// hand-written SQL of the method below.
		/// </summary>
		public static TableDescription GetTableKesakesseltypenFix(DbInfo dbVersion) {

			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableKesakesseltypen());
		}

		/// <summary>
		/// Hand-written KESAKESSELTYPEN description with 14 columns and 14 parameters. Although it
		/// has a HERSTELLERID column like KESAFANGTYPEN, its key is ID alone.
		/// </summary>
		public static TableDescription GetTableKesakesseltypenFix() {

			TableDescription tableDescription = new TableDescription("Kesakesseltypen");
				tableDescription.SqlSelect = 
							@"SELECT ID, HERSTELLERID, KATEGORIEID, BEZEICHNUNG, VORRUECKLAUFID, BRENNSTOFFID, NENNWAERMELEISTUNG, UEBERUNTERDRUCK, ABGASTEMP, STANDWAND, ABGASSTUTZEN, ERSTAUFNAHME, SONSTIGES, DATA
							FROM KESAKESSELTYPEN";

				tableDescription.SqlInsert = 
							@"INSERT INTO KESAKESSELTYPEN (
							ID, HERSTELLERID, KATEGORIEID, BEZEICHNUNG, VORRUECKLAUFID, BRENNSTOFFID, NENNWAERMELEISTUNG, UEBERUNTERDRUCK, ABGASTEMP, STANDWAND, ABGASSTUTZEN, ERSTAUFNAHME, SONSTIGES, DATA)
							VALUES (
							@Id, @Herstellerid, @Kategorieid, @Bezeichnung, @Vorruecklaufid, @Brennstoffid, @Nennwaermeleistung, @Ueberunterdruck, @Abgastemp, @Standwand, @Abgasstutzen, @Erstaufnahme, @Sonstiges, @Data)";

				// Matches on ID only, so HERSTELLERID is an ordinary column here and an update may
				// change it.
				tableDescription.SqlUpdate =
							@"UPDATE KESAKESSELTYPEN SET
							ID=@Id, HERSTELLERID=@Herstellerid, KATEGORIEID=@Kategorieid, BEZEICHNUNG=@Bezeichnung, VORRUECKLAUFID=@Vorruecklaufid, BRENNSTOFFID=@Brennstoffid, NENNWAERMELEISTUNG=@Nennwaermeleistung, UEBERUNTERDRUCK=@Ueberunterdruck, ABGASTEMP=@Abgastemp, STANDWAND=@Standwand, ABGASSTUTZEN=@Abgasstutzen, ERSTAUFNAHME=@Erstaufnahme, SONSTIGES=@Sonstiges, DATA=@Data
							WHERE ID=@Id";

				// Deletes by ID alone, consistent with the UPDATE above.
				tableDescription.SqlDelete =
							@"DELETE FROM KESAKESSELTYPEN WHERE ID=@Id";

				tableDescription.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
				tableDescription.Parameters.Add(new SqlParameterData("@Herstellerid", DbType.Int32));
				// @Kategorieid, @Vorruecklaufid, @Brennstoffid and @Erstaufnahme are Int16, the
				// same width as the KESAKATEGORIE key.
				tableDescription.Parameters.Add(new SqlParameterData("@Kategorieid", DbType.Int16));
				tableDescription.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 255));
				tableDescription.Parameters.Add(new SqlParameterData("@Vorruecklaufid", DbType.Int16));
				tableDescription.Parameters.Add(new SqlParameterData("@Brennstoffid", DbType.Int16));
				// The Decimal parameters are added without a size argument, unlike the String
				// ones.
				tableDescription.Parameters.Add(new SqlParameterData("@Nennwaermeleistung", DbType.Decimal));
				// @Ueberunterdruck and @Standwand are limited to a single character.
				tableDescription.Parameters.Add(new SqlParameterData("@Ueberunterdruck", DbType.String, 1));
				tableDescription.Parameters.Add(new SqlParameterData("@Abgastemp", DbType.Decimal));
				tableDescription.Parameters.Add(new SqlParameterData("@Standwand", DbType.String, 1));
				tableDescription.Parameters.Add(new SqlParameterData("@Abgasstutzen", DbType.Decimal));
				tableDescription.Parameters.Add(new SqlParameterData("@Erstaufnahme", DbType.Int16));
				tableDescription.Parameters.Add(new SqlParameterData("@Sonstiges", DbType.String, 255));
				// @Data is the only String parameter in this file added without a length argument.
				tableDescription.Parameters.Add(new SqlParameterData("@Data", DbType.String));
				// Set once all 14 parameters are in the list.
				tableDescription.ParameterCreated = true;

				// Set to true here just as in the generator-based descriptions, so both ways of
				// describing the table carry the same flag.
				tableDescription.AutoGenerateChangeSql = true;

			return tableDescription;
		}
	}
}
