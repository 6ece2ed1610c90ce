/*
 * Builds table descriptions for the ADRESSBUCH, ADRESSE, ANWENDER and ARBEIT tables, each in up to
 * four forms. The plain getters take the column list from the matching GetDsTable method and use
 * it as the SqlGenerator, either directly or after passing it with a DbInfo through
 * TableFactoryLegacy.ConvertTable. The Fix getters without arguments instead carry hand-written
 * SELECT, INSERT, UPDATE and DELETE statements plus a typed parameter list. The Fix getters with a
 * DbInfo hand the generator-based description from the plain getter to ConvertTable. No getter
 * caches anything, so each call starts from new objects.
 */
using System;
using MeldaVex.DBConnection;
using QuaneNo.Base.TablesEnhanced;

namespace QuaneNo.Base
{
	public partial class TableFactory
	{
		/// <summary>
		/// long: Adressbuch
		/// </summary>
		public static TableDescription GetTableAdressbuch(DbInfo dbVersion)
		{
			// The description name is the mixed-case form, while the DsTable and the hand-written
			// SQL use the upper-case table name ADRESSBUCH.
			TableDescription table = new TableDescription("Adressbuch");
			// Converts the column list for the given database info before it becomes the
			// generator; the parameterless GetTableAdressbuch uses the same list unconverted.
			table.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableAdressbuch());

			// Set in every variant in this file, including the hand-written Fix ones.
			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Adressbuch
		/// </summary>
		public static TableDescription GetTableAdressbuch()
		{
			TableDescription table = new TableDescription("Adressbuch");
			// The DsTable is assigned as is, with no DbInfo involved, so this variant does not
			// depend on the database info.
			table.SqlGenerator = GetDsTableAdressbuch();

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Adressbuch
		/// </summary>
		public static TableDescription GetTableAdressbuchFix(DbInfo dbVersion)
		{
			// Passes the generator-based description from GetTableAdressbuch(), not the
			// hand-written one from GetTableAdressbuchFix(), to the TableDescription overload of
			// ConvertTable.
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableAdressbuch());
		}

		/// <summary>
		/// long: Adressbuch
		/// </summary>
		public static TableDescription GetTableAdressbuchFix()
		{
			TableDescription table = new TableDescription("Adressbuch");
			// Columns in SELECT, INSERT and UPDATE follow the order of the RecordProperty list in
			// GetDsTableAdressbuch. Adding a column means editing all four statements, the
			// parameter list and the DsTable list together.
			table.SqlSelect = @"SELECT ID, BEZEICHNUNG, PERSON, EINTRAGSTYP, LASTCHANGEID, PERSONHISTORYID, VERWENDUNG, AKTIVIERT
							FROM ADRESSBUCH";
			// Every column, the key ID included, is written on insert, so the caller must supply
			// @Id.
			table.SqlInsert = @"INSERT INTO ADRESSBUCH (
							ID, BEZEICHNUNG, PERSON, EINTRAGSTYP, LASTCHANGEID, PERSONHISTORYID, VERWENDUNG, AKTIVIERT)
							VALUES (
							@Id, @Bezeichnung, @Person, @Eintragstyp, @Lastchangeid, @Personhistoryid, @Verwendung, @Aktiviert)";
			// The update assigns ID=@Id while filtering on WHERE ID=@Id with the same parameter.
			// The key therefore cannot change through this statement; the matching row is
			// rewritten in place.
			table.SqlUpdate = @"UPDATE ADRESSBUCH SET
							ID=@Id, BEZEICHNUNG=@Bezeichnung, PERSON=@Person, EINTRAGSTYP=@Eintragstyp, LASTCHANGEID=@Lastchangeid, PERSONHISTORYID=@Personhistoryid, VERWENDUNG=@Verwendung, AKTIVIERT=@Aktiviert
							WHERE ID=@Id";
			// Deletes by the same key the update filters on, so only @Id needs a value here.
			table.SqlDelete = @"DELETE FROM ADRESSBUCH WHERE ID=@Id";
			table.AutoGenerateChangeSql = true;

			//1
			table.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			//2
			table.Parameters.Add(new SqlParameterData("@Bezeichnung", System.Data.DbType.String, 40));
			//3
			table.Parameters.Add(new SqlParameterData("@Person", System.Data.DbType.Int32));
			//4
			table.Parameters.Add(new SqlParameterData("@Eintragstyp", System.Data.DbType.String, 40));
			//5
			table.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			//6
			table.Parameters.Add(new SqlParameterData("@Personhistoryid", System.Data.DbType.Int32));
			//7
			table.Parameters.Add(new SqlParameterData("@Verwendung", System.Data.DbType.Int32));
			//8
			table.Parameters.Add(new SqlParameterData("@Aktiviert", System.Data.DbType.String, 1));

			// Set only in the hand-written variants, after every parameter is added. Each DbType
			// and length mirrors the DsTable column: integer becomes Int32, BEZEICHNUNG varchar 40
			// becomes @Bezeichnung String 40, and char 1 AKTIVIERT becomes a one-character String.
			table.ParameterCreated = true;
			return table;
		}

		/// <summary>
		/// Each RecordProperty gives the column name, SQL type, size, a W$ domain string, three
		/// boolean arguments and a trailing null. The first boolean is true only for ID, the column
		/// the hand-written SQL uses as its WHERE key.
		/// </summary>
		public static DsTable GetDsTableAdressbuch()
		{
			DsTable table = new DsTable("ADRESSBUCH");
			// Integer columns carry size 4, matching the Int32 parameters in
			// GetTableAdressbuchFix.
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			table.Properties.Add(new RecordProperty("BEZEICHNUNG", "varchar", 40, "W$NAME", false, false, false, null));
			table.Properties.Add(new RecordProperty("PERSON", "integer", 4, "W$ID", false, false, false, null));
			// EINTRAGSTYP and LASTCHANGEID are the only columns here with the second boolean set;
			// the other six leave it false.
			table.Properties.Add(new RecordProperty("EINTRAGSTYP", "varchar", 40, "W$TEXT40", false, true, false, null));
			table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("PERSONHISTORYID", "integer", 4, "W$ID", false, false, false, null));
			table.Properties.Add(new RecordProperty("VERWENDUNG", "integer", 4, "W$INTEGER", false, false, false, null));
			// The single-character size must stay in step with the String parameter of length 1
			// for @Aktiviert.
			table.Properties.Add(new RecordProperty("AKTIVIERT", "char", 1, "W$BOOL_T", false, false, false, null));
			return table;
		}

		//---------------------------
		/// <summary>
		/// long: Adresse
		/// </summary>
		public static TableDescription GetTableAdresse(DbInfo dbVersion)
		{
			TableDescription table = new TableDescription("Adresse");
			// Same pattern as GetTableAdressbuch(DbInfo): the ADRESSE column list is converted for
			// dbVersion and then used as the generator.
			table.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableAdresse());

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Adresse
		/// </summary>
		public static TableDescription GetTableAdresse()
		{
			TableDescription table = new TableDescription("Adresse");
			// Uses the ADRESSE column list unconverted.
			table.SqlGenerator = GetDsTableAdresse();

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Adresse
		/// </summary>
		public static TableDescription GetTableAdresseFix(DbInfo dbVersion)
		{
			// Converts the generator-based description from GetTableAdresse(), not the
			// hand-written GetTableAdresseFix().
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableAdresse());
		}

		/// <summary>
		/// long: Adresse
		/// </summary>
		public static TableDescription GetTableAdresseFix()
		{
			TableDescription table = new TableDescription("Adresse");
			// Seven columns appear in the same order as in GetDsTableAdresse; this order is kept
			// through the INSERT, the UPDATE and the numbered parameters.
			table.SqlSelect = @"SELECT ID, STRASSE, ORT, GEBIET, LASTCHANGEID, GEMEINDENR, STRASSENKENNZIFFER
							FROM ADRESSE";
			table.SqlInsert = @"INSERT INTO ADRESSE (
							ID, STRASSE, ORT, GEBIET, LASTCHANGEID, GEMEINDENR, STRASSENKENNZIFFER)
							VALUES (
							@Id, @Strasse, @Ort, @Gebiet, @Lastchangeid, @Gemeindenr, @Strassenkennziffer)";
			// ID is both assigned and used as the filter with the one @Id value, so the key stays
			// unchanged.
			table.SqlUpdate = @"UPDATE ADRESSE SET
							ID=@Id, STRASSE=@Strasse, ORT=@Ort, GEBIET=@Gebiet, LASTCHANGEID=@Lastchangeid, GEMEINDENR=@Gemeindenr, STRASSENKENNZIFFER=@Strassenkennziffer
							WHERE ID=@Id";
			// Only @Id is read by this statement.
			table.SqlDelete = @"DELETE FROM ADRESSE WHERE ID=@Id";
			table.AutoGenerateChangeSql = true;

			//1
			table.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			//2
			table.Parameters.Add(new SqlParameterData("@Strasse", System.Data.DbType.String, 40));
			//3
			table.Parameters.Add(new SqlParameterData("@Ort", System.Data.DbType.Int32));
			//4
			table.Parameters.Add(new SqlParameterData("@Gebiet", System.Data.DbType.String, 255));
			//5
			table.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			//6
			table.Parameters.Add(new SqlParameterData("@Gemeindenr", System.Data.DbType.Int32));
			//7
			table.Parameters.Add(new SqlParameterData("@Strassenkennziffer", System.Data.DbType.Int32));

			// Seven parameters, one per column. ORT is Int32 rather than a string, and @Gebiet
			// gets length 255 to match the GEBIET column.
			table.ParameterCreated = true;
			return table;
		}

		/// <summary>
		/// The first boolean is set only on ID; the second is set on GEBIET, LASTCHANGEID,
		/// GEMEINDENR and STRASSENKENNZIFFER.
		/// </summary>
		public static DsTable GetDsTableAdresse()
		{
			DsTable table = new DsTable("ADRESSE");
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			table.Properties.Add(new RecordProperty("STRASSE", "varchar", 40, "W$NAME", false, false, false, null));
			table.Properties.Add(new RecordProperty("ORT", "integer", 4, "W$ID", false, false, false, null));
			// GEBIET is the only 255-character column of ADRESSE, matching @Gebiet String 255.
			table.Properties.Add(new RecordProperty("GEBIET", "varchar", 255, "W$EINGABE", false, true, false, null));
			table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("GEMEINDENR", "integer", 4, "W$GEMEINDE", false, true, false, null));
			table.Properties.Add(new RecordProperty("STRASSENKENNZIFFER", "integer", 4, "W$GWZ1", false, true, false, null));
			return table;
		}

		//---------------------------
		/// <summary>
		/// long: Anwender
		/// </summary>
		public static TableDescription GetTableAnwender(DbInfo dbVersion)
		{
			TableDescription table = new TableDescription("Anwender");
			// Same pattern for ANWENDER: the column list is converted for dbVersion and used as
			// the generator.
			table.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableAnwender());

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Anwender
		/// </summary>
		public static TableDescription GetTableAnwender()
		{
			TableDescription table = new TableDescription("Anwender");
			// Uses the ANWENDER column list unconverted.
			table.SqlGenerator = GetDsTableAnwender();

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Anwender
		/// </summary>
		public static TableDescription GetTableAnwenderFix(DbInfo dbVersion)
		{
			// Converts the generator-based description from GetTableAnwender(), not the
			// hand-written GetTableAnwenderFix().
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableAnwender());
		}

		/// <summary>
		/// long: Anwender
		/// </summary>
		public static TableDescription GetTableAnwenderFix()
		{
			TableDescription table = new TableDescription("Anwender");
			// Unlike ADRESSBUCH and ADRESSE, ANWENDER is keyed by NAME: ID is listed as an
			// ordinary column in the middle of the statements.
			table.SqlSelect = @"SELECT NAME, AKTIV, LASTSYNC, IDRANGE, AKT_B, AKT_CHANGE, AKT_E, AKT_G, AKT_K, AKT_LOG, AKT_REP, AKT_SYS, AKT_U, AKT_UPD, TYP, EXCHANGEPATH, JAHR, ID, DBVERSION, DEVICEID, KASSAKONTO, AUFTRAGLFDNR, NR, CHANGED, MITARBEITER, FARBE, OPTIONS, ARCHIVPFAD, INFO
							FROM ANWENDER";
			table.SqlInsert = @"INSERT INTO ANWENDER (
							NAME, AKTIV, LASTSYNC, IDRANGE, AKT_B, AKT_CHANGE, AKT_E, AKT_G, AKT_K, AKT_LOG, AKT_REP, AKT_SYS, AKT_U, AKT_UPD, TYP, EXCHANGEPATH, JAHR, ID, DBVERSION, DEVICEID, KASSAKONTO, AUFTRAGLFDNR, NR, CHANGED, MITARBEITER, FARBE, OPTIONS, ARCHIVPFAD, INFO)
							VALUES (
							@Name, @Aktiv, @Lastsync, @Idrange, @Akt_b, @Akt_change, @Akt_e, @Akt_g, @Akt_k, @Akt_log, @Akt_rep, @Akt_sys, @Akt_u, @Akt_upd, @Typ, @Exchangepath, @Jahr, @Id, @Dbversion, @Deviceid, @Kassakonto, @Auftraglfdnr, @Nr, @Changed, @Mitarbeiter, @Farbe, @Options, @Archivpfad, @Info)";
			// NAME=@Name and WHERE NAME=@Name share one parameter, so a row cannot be renamed
			// through this statement. ID, by contrast, is freely overwritten.
			table.SqlUpdate = @"UPDATE ANWENDER SET
							NAME=@Name, AKTIV=@Aktiv, LASTSYNC=@Lastsync, IDRANGE=@Idrange, AKT_B=@Akt_b, AKT_CHANGE=@Akt_change, AKT_E=@Akt_e, AKT_G=@Akt_g, AKT_K=@Akt_k, AKT_LOG=@Akt_log, AKT_REP=@Akt_rep, AKT_SYS=@Akt_sys, AKT_U=@Akt_u, AKT_UPD=@Akt_upd, TYP=@Typ, EXCHANGEPATH=@Exchangepath, JAHR=@Jahr, ID=@Id, DBVERSION=@Dbversion, DEVICEID=@Deviceid, KASSAKONTO=@Kassakonto, AUFTRAGLFDNR=@Auftraglfdnr, NR=@Nr, CHANGED=@Changed, MITARBEITER=@Mitarbeiter, FARBE=@Farbe, OPTIONS=@Options, ARCHIVPFAD=@Archivpfad, INFO=@Info
							WHERE NAME=@Name";
			// Deletes by NAME, the same key the update uses, so only @Name needs a value.
			table.SqlDelete = @"DELETE FROM ANWENDER WHERE NAME=@Name";
			table.AutoGenerateChangeSql = true;

			//1
			table.Parameters.Add(new SqlParameterData("@Name", System.Data.DbType.String, 40));
			//2
			table.Parameters.Add(new SqlParameterData("@Aktiv", System.Data.DbType.String, 1));
			//3
			table.Parameters.Add(new SqlParameterData("@Lastsync", System.Data.DbType.DateTime));
			//4
			table.Parameters.Add(new SqlParameterData("@Idrange", System.Data.DbType.Int16));
			//5
			table.Parameters.Add(new SqlParameterData("@Akt_b", System.Data.DbType.Int32));
			//6
			table.Parameters.Add(new SqlParameterData("@Akt_change", System.Data.DbType.Int32));
			//7
			table.Parameters.Add(new SqlParameterData("@Akt_e", System.Data.DbType.Int32));
			//8
			table.Parameters.Add(new SqlParameterData("@Akt_g", System.Data.DbType.Int32));
			//9
			table.Parameters.Add(new SqlParameterData("@Akt_k", System.Data.DbType.Int32));
			//10
			table.Parameters.Add(new SqlParameterData("@Akt_log", System.Data.DbType.Int32));
			//11
			table.Parameters.Add(new SqlParameterData("@Akt_rep", System.Data.DbType.Int32));
			//12
			table.Parameters.Add(new SqlParameterData("@Akt_sys", System.Data.DbType.Int32));
			//13
			table.Parameters.Add(new SqlParameterData("@Akt_u", System.Data.DbType.Int32));
			//14
			table.Parameters.Add(new SqlParameterData("@Akt_upd", System.Data.DbType.Int32));
			//15
			table.Parameters.Add(new SqlParameterData("@Typ", System.Data.DbType.String, 1));
			//16
			table.Parameters.Add(new SqlParameterData("@Exchangepath", System.Data.DbType.String, 255));
			//17
			table.Parameters.Add(new SqlParameterData("@Jahr", System.Data.DbType.Int16));
			//18
			table.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			//19
			table.Parameters.Add(new SqlParameterData("@Dbversion", System.Data.DbType.String, 20));
			//20
			table.Parameters.Add(new SqlParameterData("@Deviceid", System.Data.DbType.String, 40));
			//21
			table.Parameters.Add(new SqlParameterData("@Kassakonto", System.Data.DbType.Int32));
			//22
			table.Parameters.Add(new SqlParameterData("@Auftraglfdnr", System.Data.DbType.Int32));
			//23
			table.Parameters.Add(new SqlParameterData("@Nr", System.Data.DbType.Int16));
			//24
			table.Parameters.Add(new SqlParameterData("@Changed", System.Data.DbType.String, 1));
			//25
			table.Parameters.Add(new SqlParameterData("@Mitarbeiter", System.Data.DbType.String, 1));
			//26
			table.Parameters.Add(new SqlParameterData("@Farbe", System.Data.DbType.Int32));
			//27
			table.Parameters.Add(new SqlParameterData("@Options", System.Data.DbType.String, 255));
			//28
			table.Parameters.Add(new SqlParameterData("@Archivpfad", System.Data.DbType.String, 255));
			//29
			table.Parameters.Add(new SqlParameterData("@Info", System.Data.DbType.String, 255));

			// Twenty-nine parameters match the twenty-nine columns. Smallint columns IDRANGE, JAHR
			// and NR map to Int16, timestamp LASTSYNC maps to DateTime, and char 1 and varchar
			// columns map to String of the same length.
			table.ParameterCreated = true;
			return table;
		}

		/// <summary>
		/// The first boolean is true only for NAME, which matches the WHERE key of the hand-written
		/// Anwender SQL.
		/// </summary>
		public static DsTable GetDsTableAnwender()
		{
			DsTable table = new DsTable("ANWENDER");
			table.Properties.Add(new RecordProperty("NAME", "varchar", 40, "W$NAME", true, false, false, null));
			table.Properties.Add(new RecordProperty("AKTIV", "char", 1, "W$BOOL_F", false, false, false, null));
			// A timestamp column with size 8; its parameter @Lastsync is typed DateTime.
			table.Properties.Add(new RecordProperty("LASTSYNC", "timestamp", 8, "W$DATUM", false, true, false, null));
			// Smallint columns carry size 2 and pair with Int16 parameters.
			table.Properties.Add(new RecordProperty("IDRANGE", "smallint", 2, "W$SHORTID", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_B", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_CHANGE", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_E", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_G", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_K", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_LOG", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_REP", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_SYS", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_U", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("AKT_UPD", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("TYP", "char", 1, "W$ANWENDERTYP", false, false, false, null));
			table.Properties.Add(new RecordProperty("EXCHANGEPATH", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("JAHR", "smallint", 2, "W$JAHR", false, false, false, null));
			// Here ID uses W$INTEGER and has no first boolean set, unlike ID in ADRESSBUCH and
			// ADRESSE, which uses W$ID and carries it.
			table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("DBVERSION", "varchar", 20, "W$TEXT20", false, true, false, null));
			table.Properties.Add(new RecordProperty("DEVICEID", "varchar", 40, "W$TEXT40", false, true, false, null));
			table.Properties.Add(new RecordProperty("KASSAKONTO", "integer", 4, "W$REFID", false, true, false, null));
			table.Properties.Add(new RecordProperty("AUFTRAGLFDNR", "integer", 4, "W$INTEGER", false, false, false, null));
			table.Properties.Add(new RecordProperty("NR", "smallint", 2, "W$SHORTNUM", false, false, false, null));
			// CHANGED, MITARBEITER, AKTIV and TYP are all char 1 but have different W$ domain
			// strings, so their one-character parameters share a type while the domains differ.
			table.Properties.Add(new RecordProperty("CHANGED", "char", 1, "W$BOOLX", false, true, false, null));
			table.Properties.Add(new RecordProperty("MITARBEITER", "char", 1, "W$GESELLE_N", false, true, false, null));
			table.Properties.Add(new RecordProperty("FARBE", "integer", 4, "W$FARBE", false, true, false, null));
			table.Properties.Add(new RecordProperty("OPTIONS", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("ARCHIVPFAD", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			table.Properties.Add(new RecordProperty("INFO", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			return table;
		}

		//---------------------------
		/// <summary>
		/// long: Arbeit
		/// </summary>
		public static TableDescription GetTableArbeit(DbInfo dbVersion)
		{
			TableDescription table = new TableDescription("Arbeit");
			// Same pattern for Arbeit: the column list from GetDsTableArbeit is converted for
			// dbVersion before becoming the generator.
			table.SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableArbeit());

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Arbeit
		/// </summary>
		public static TableDescription GetTableArbeit()
		{
			TableDescription table = new TableDescription("Arbeit");
			// Uses the Arbeit column list unconverted.
			table.SqlGenerator = GetDsTableArbeit();

			table.AutoGenerateChangeSql = true;
			return table;
		}

		/// <summary>
		/// long: Arbeit
		/// </summary>
		public static TableDescription GetTableArbeitFix(DbInfo dbVersion)
		{
			// Converts the generator-based description from GetTableArbeit() for the given
			// database info.
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableArbeit());
		}
	}
}
