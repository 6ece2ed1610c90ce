/*
 * Describes four database tables for the shared TableFactory in two forms. One is a
 * TableDescription carrying hand-written SELECT, INSERT, UPDATE and DELETE text plus a typed
 * parameter list. The other is a DsTable that lists each column with its SQL type, length,
 * optional domain name and key or null flags. For MESSGERAET, MITARBEITER and MOBILECHANGES,
 * further builders set a DsTable as SqlGenerator instead of fixed SQL, and the overloads taking a
 * DbInfo pass either the DsTable or the finished description through
 * TableFactoryLegacy.ConvertTable. No fields are kept, and each builder starts from newly created
 * objects, so callers can use them in any order; the SQL column lists, parameter lists and DsTable
 * columns are kept in the same order and should stay aligned when a column changes.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using TablesEnhanced = QuaneNo.Base.TablesEnhanced;

namespace ValreVio
{
	public partial class TableFactory
	{
		#region Table MANGELINHALT
		//====================================================================================' 
		
		public static TableDescription GetTableMangelinhaltFix()
		{
			// The UPDATE both sets ID from @Id and finds the row by ID=@Id, so it can rewrite
			// every other column but cannot move a row to a new key; an @Id that is not in the
			// table matches no row for UPDATE or DELETE. The INSERT lists ID explicitly, so the
			// caller must supply the key value.
			TableDescription theTable = new TableDescription("Mangelinhalt") { SqlSelect =
@"SELECT NUMMER, TITEL, INHALT, VORSCHLAG, GRUPPE, FRIST, FEUERBESCHAU, LASTCHANGEID, SORTNR, GESETZ, ID, MOBILE, KATALOGID, BEFUND, KATEGORIE, HINWEIS, ZUORDNUNG, TEXTCHKLISTE, FILTERCHKLISTE, SORTIERUNG, AKTIV
							FROM MANGELINHALT",
SqlInsert = @"INSERT INTO MANGELINHALT (
							NUMMER, TITEL, INHALT, VORSCHLAG, GRUPPE, FRIST, FEUERBESCHAU, LASTCHANGEID, SORTNR, GESETZ, ID, MOBILE, KATALOGID, BEFUND, KATEGORIE, HINWEIS, ZUORDNUNG, TEXTCHKLISTE, FILTERCHKLISTE, SORTIERUNG, AKTIV)
							VALUES (
							@Nummer, @Titel, @Inhalt, @Vorschlag, @Gruppe, @Frist, @Feuerbeschau, @Lastchangeid, @Sortnr, @Gesetz, @Id, @Mobile, @Katalogid, @Befund, @Kategorie, @Hinweis, @Zuordnung, @Textchkliste, @Filterchkliste, @Sortierung, @Aktiv)",
SqlUpdate = @"UPDATE MANGELINHALT SET
							NUMMER=@Nummer, TITEL=@Titel, INHALT=@Inhalt, VORSCHLAG=@Vorschlag, GRUPPE=@Gruppe, FRIST=@Frist, FEUERBESCHAU=@Feuerbeschau, LASTCHANGEID=@Lastchangeid, SORTNR=@Sortnr, GESETZ=@Gesetz, ID=@Id, MOBILE=@Mobile, KATALOGID=@Katalogid, BEFUND=@Befund, KATEGORIE=@Kategorie, HINWEIS=@Hinweis, ZUORDNUNG=@Zuordnung, TEXTCHKLISTE=@Textchkliste, FILTERCHKLISTE=@Filterchkliste, SORTIERUNG=@Sortierung, AKTIV=@Aktiv
							WHERE ID=@Id",
SqlDelete = @"DELETE FROM MANGELINHALT WHERE ID=@Id",
AutoGenerateChangeSql = true }; /* END TableDescription MANGELINHALT */
			// Parameters follow the column order of the SQL above (21 in all), and the string
			// sizes repeat the char and varchar lengths of GetDsTableMangelinhalt, e.g. NUMMER
			// varchar 10 gives size 10.
			theTable.Parameters.Add(new SqlParameterData("@Nummer", System.Data.DbType.String, 10));
			theTable.Parameters.Add(new SqlParameterData("@Titel", System.Data.DbType.String, 255));
			// String parameters without a size, here and for VORSCHLAG and GESETZ, belong to the
			// text blob columns.
			theTable.Parameters.Add(new SqlParameterData("@Inhalt", System.Data.DbType.String));
			theTable.Parameters.Add(new SqlParameterData("@Vorschlag", System.Data.DbType.String));
			// smallint columns are bound as DbType.Int16 and integer columns as Int32, matching
			// the byte sizes 2 and 4 given in the DsTable.
			theTable.Parameters.Add(new SqlParameterData("@Gruppe", System.Data.DbType.Int16));
			theTable.Parameters.Add(new SqlParameterData("@Frist", System.Data.DbType.Int16));
			theTable.Parameters.Add(new SqlParameterData("@Feuerbeschau", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Sortnr", System.Data.DbType.String, 10));
			theTable.Parameters.Add(new SqlParameterData("@Gesetz", System.Data.DbType.String));
			theTable.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Mobile", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Katalogid", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Befund", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Kategorie", System.Data.DbType.String, 255));
			theTable.Parameters.Add(new SqlParameterData("@Hinweis", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Zuordnung", System.Data.DbType.String, 10));
			// Size 1024 matches the varchar(1024) TEXTCHKLISTE column.
			theTable.Parameters.Add(new SqlParameterData("@Textchkliste", System.Data.DbType.String, 1024));
			theTable.Parameters.Add(new SqlParameterData("@Filterchkliste", System.Data.DbType.String, 20));
			theTable.Parameters.Add(new SqlParameterData("@Sortierung", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Aktiv", System.Data.DbType.String, 1));
			// Set only after the last Add, so the description is never returned with this flag set
			// on a partial list.
			theTable.ParameterCreated = true;
			return theTable;
		}

		//------------------------------------------------------------------------------------' 
		public static DsTable GetDsTableMangelinhalt()
		{
			// Each RecordProperty gets the column name, the SQL type text, a length and optionally
			// a domain name; key, null and read-only flags are given by name, and a column without
			// allowNull keeps the constructor default.
			DsTable theTable = new DsTable("MANGELINHALT");
			// NUMMER is the only column in this file that passes isReadOnly explicitly, and it
			// passes false.
			theTable.Properties.Add(new RecordProperty("NUMMER", "varchar", 10, "W$OBJNR", allowNull: false, isReadOnly: false));
			theTable.Properties.Add(new RecordProperty("TITEL", "varchar", 255, "W$TEXTLARGE"));
			// Text blobs carry 2147483647, which is int.MaxValue, as their length, and their Fix
			// parameters carry no size at all.
			theTable.Properties.Add(new RecordProperty("INHALT", "blob sub_type 1", 2147483647));
			theTable.Properties.Add(new RecordProperty("VORSCHLAG", "blob sub_type 1", 2147483647));
			theTable.Properties.Add(new RecordProperty("GRUPPE", "smallint", 2, "W$SHORTNUM", allowNull: false));
			theTable.Properties.Add(new RecordProperty("FRIST", "smallint", 2, "W$SHORTNUM_N"));
			theTable.Properties.Add(new RecordProperty("FEUERBESCHAU", "char", 1, "W$BOOL_F", allowNull: false));
			theTable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID"));
			theTable.Properties.Add(new RecordProperty("SORTNR", "varchar", 10, "W$OBJNR_N"));
			theTable.Properties.Add(new RecordProperty("GESETZ", "blob sub_type 1", 2147483647));
			// ID is the single primary key here, which matches the WHERE ID=@Id clauses of the Fix
			// SQL.
			theTable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$INTEGER", isPrimaryKey: true, allowNull: false));
			theTable.Properties.Add(new RecordProperty("MOBILE", "char", 1, "W$BOOL_T", allowNull: false));
			theTable.Properties.Add(new RecordProperty("KATALOGID", "integer", 4, "W$ID", allowNull: false));
			theTable.Properties.Add(new RecordProperty("BEFUND", "char", 1, "W$BOOL_T", allowNull: false));
			theTable.Properties.Add(new RecordProperty("KATEGORIE", "varchar", 255, "W$TEXTLARGE"));
			theTable.Properties.Add(new RecordProperty("HINWEIS", "char", 1, "W$BOOL_F", allowNull: false));
			theTable.Properties.Add(new RecordProperty("ZUORDNUNG", "varchar", 10, "W$SHORTNAME_N"));
			theTable.Properties.Add(new RecordProperty("TEXTCHKLISTE", "varchar", 1024));
			theTable.Properties.Add(new RecordProperty("FILTERCHKLISTE", "varchar", 20));
			theTable.Properties.Add(new RecordProperty("SORTIERUNG", "integer", 4));
			theTable.Properties.Add(new RecordProperty("AKTIV", "char", 1, "W$BOOL_T", allowNull: false));
			return theTable;
		}

		#endregion
		#region Table MESSGERAET
		//====================================================================================' 
		
		public static TableDescription GetTableMessgeraet(DbInfo dbVersion)
		{
			// No SQL text or parameters are set here, unlike the Fix form; the DsTable is
			// converted for the given DbInfo first and the result becomes the SqlGenerator.
			return new TableDescription("Messgeraet") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableMessgeraet()), 
AutoGenerateChangeSql = true }; /* END TableDescription MESSGERAET */
		}

		/// <summary>
		/// Same as the DbInfo overload except that the DsTable is used as SqlGenerator without
		/// conversion.
		/// </summary>
		public static TableDescription GetTableMessgeraet()
		{
			return new TableDescription("Messgeraet") { SqlGenerator = GetDsTableMessgeraet(),
AutoGenerateChangeSql = true }; /* END TableDescription MESSGERAET */
		}

		/// <summary>
		/// ConvertTable is called here with a whole TableDescription rather than a DsTable; its
		/// input is the generator-based description, not the hand-written Fix one.
		/// </summary>
		public static TableDescription GetTableMessgeraetFix(DbInfo dbVersion)
		{
			// GetTableMessgeraet() builds a new description on each call, so the conversion never
			// works on an object another caller holds.
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableMessgeraet());
		}

		/// <summary>
		/// Hand-written alternative to the generator forms; its 12 columns and 12 parameters match
		/// GetDsTableMessgeraet one for one.
		/// </summary>
		public static TableDescription GetTableMessgeraetFix()
		{
			// As with MANGELINHALT, ID is both set and matched in the UPDATE, so the key cannot be
			// changed through this statement.
			TableDescription theTable = new TableDescription("Messgeraet") { SqlSelect =
@"SELECT ID, ZWECK, NAME, PRUEFSTELLE, PRUEFDATUM, PRUEFER, LASTCHANGEID, KONSTANTEN, NR, AKTIV, TYPE, SERNO
							FROM MESSGERAET",
SqlInsert = @"INSERT INTO MESSGERAET (
							ID, ZWECK, NAME, PRUEFSTELLE, PRUEFDATUM, PRUEFER, LASTCHANGEID, KONSTANTEN, NR, AKTIV, TYPE, SERNO)
							VALUES (
							@Id, @Zweck, @Name, @Pruefstelle, @Pruefdatum, @Pruefer, @Lastchangeid, @Konstanten, @Nr, @Aktiv, @Type, @Serno)",
SqlUpdate = @"UPDATE MESSGERAET SET
							ID=@Id, ZWECK=@Zweck, NAME=@Name, PRUEFSTELLE=@Pruefstelle, PRUEFDATUM=@Pruefdatum, PRUEFER=@Pruefer, LASTCHANGEID=@Lastchangeid, KONSTANTEN=@Konstanten, NR=@Nr, AKTIV=@Aktiv, TYPE=@Type, SERNO=@Serno
							WHERE ID=@Id",
SqlDelete = @"DELETE FROM MESSGERAET WHERE ID=@Id",
AutoGenerateChangeSql = true }; /* END TableDescription MESSGERAET */
			theTable.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Zweck", System.Data.DbType.String, 40));
			theTable.Parameters.Add(new SqlParameterData("@Name", System.Data.DbType.String, 40));
			theTable.Parameters.Add(new SqlParameterData("@Pruefstelle", System.Data.DbType.String, 255));
			// PRUEFDATUM is a timestamp column and is bound as DateTime with no size; the length 8
			// in the DsTable is not passed on.
			theTable.Parameters.Add(new SqlParameterData("@Pruefdatum", System.Data.DbType.DateTime));
			theTable.Parameters.Add(new SqlParameterData("@Pruefer", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Konstanten", System.Data.DbType.String));
			theTable.Parameters.Add(new SqlParameterData("@Nr", System.Data.DbType.Int16));
			theTable.Parameters.Add(new SqlParameterData("@Aktiv", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Type", System.Data.DbType.String, 255));
			theTable.Parameters.Add(new SqlParameterData("@Serno", System.Data.DbType.String, 255));
			theTable.ParameterCreated = true;
			return theTable;
		}

		//------------------------------------------------------------------------------------' 
		public static DsTable GetDsTableMessgeraet()
		{
			// ID is the only key column; ZWECK, NAME and AKTIV are also declared with allowNull:
			// false.
			DsTable theTable = new DsTable("MESSGERAET");
			theTable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", isPrimaryKey: true, allowNull: false));
			theTable.Properties.Add(new RecordProperty("ZWECK", "varchar", 40, "W$NAME", allowNull: false));
			theTable.Properties.Add(new RecordProperty("NAME", "varchar", 40, "W$NAME", allowNull: false));
			theTable.Properties.Add(new RecordProperty("PRUEFSTELLE", "varchar", 255, "W$TEXTLARGE"));
			theTable.Properties.Add(new RecordProperty("PRUEFDATUM", "timestamp", 8, "W$DATUM"));
			theTable.Properties.Add(new RecordProperty("PRUEFER", "integer", 4, "W$REFID"));
			theTable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID"));
			// KONSTANTEN is a text blob, and its @Konstanten parameter in the Fix form has no
			// size.
			theTable.Properties.Add(new RecordProperty("KONSTANTEN", "blob sub_type 1", 2147483647));
			theTable.Properties.Add(new RecordProperty("NR", "smallint", 2, "W$SHORTNUM_N"));
			theTable.Properties.Add(new RecordProperty("AKTIV", "char", 1, "W$BOOL_T", allowNull: false));
			theTable.Properties.Add(new RecordProperty("TYPE", "varchar", 255));
			theTable.Properties.Add(new RecordProperty("SERNO", "varchar", 255));
			return theTable;
		}

		#endregion
		#region Table MITARBEITER
		//====================================================================================' 
		
		public static TableDescription GetTableMitarbeiter(DbInfo dbVersion)
		{
			return new TableDescription("Mitarbeiter") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableMitarbeiter()), 
AutoGenerateChangeSql = true }; /* END TableDescription MITARBEITER */
		}

		/// <summary>
		/// Same as the DbInfo overload except that the DsTable is used as SqlGenerator without
		/// conversion.
		/// </summary>
		public static TableDescription GetTableMitarbeiter()
		{
			return new TableDescription("Mitarbeiter") { SqlGenerator = GetDsTableMitarbeiter(),
AutoGenerateChangeSql = true }; /* END TableDescription MITARBEITER */
		}

		/// <summary>
		/// Converts the generator-based description from GetTableMitarbeiter(), which is newly
		/// built on each call, rather than the hand-written Fix description.
		/// </summary>
		public static TableDescription GetTableMitarbeiterFix(DbInfo dbVersion)
		{
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableMitarbeiter());
		}

		public static TableDescription GetTableMitarbeiterFix()
		{
			TableDescription theTable = new TableDescription("Mitarbeiter") { SqlSelect =
@"SELECT BEZEICHNUNG, PERSON, GEBDATUM, SOZNR, EINSTELLDATUM, ANSTELLUNGSTYP, WOCHENSTUNDEN, GEHALT, ID, PRUEFER, ERLOESKONTO, KASSAKONTO, LASTCHANGEID, FARBE, AKTIV, PERSONHISTORYID
							FROM MITARBEITER",
SqlInsert = @"INSERT INTO MITARBEITER (
							BEZEICHNUNG, PERSON, GEBDATUM, SOZNR, EINSTELLDATUM, ANSTELLUNGSTYP, WOCHENSTUNDEN, GEHALT, ID, PRUEFER, ERLOESKONTO, KASSAKONTO, LASTCHANGEID, FARBE, AKTIV, PERSONHISTORYID)
							VALUES (
							@Bezeichnung, @Person, @Gebdatum, @Soznr, @Einstelldatum, @Anstellungstyp, @Wochenstunden, @Gehalt, @Id, @Pruefer, @Erloeskonto, @Kassakonto, @Lastchangeid, @Farbe, @Aktiv, @Personhistoryid)",
SqlUpdate = @"UPDATE MITARBEITER SET
							BEZEICHNUNG=@Bezeichnung, PERSON=@Person, GEBDATUM=@Gebdatum, SOZNR=@Soznr, EINSTELLDATUM=@Einstelldatum, ANSTELLUNGSTYP=@Anstellungstyp, WOCHENSTUNDEN=@Wochenstunden, GEHALT=@Gehalt, ID=@Id, PRUEFER=@Pruefer, ERLOESKONTO=@Erloeskonto, KASSAKONTO=@Kassakonto, LASTCHANGEID=@Lastchangeid, FARBE=@Farbe, AKTIV=@Aktiv, PERSONHISTORYID=@Personhistoryid
							WHERE BEZEICHNUNG=@Bezeichnung",
SqlDelete = @"DELETE FROM MITARBEITER WHERE BEZEICHNUNG=@Bezeichnung",
AutoGenerateChangeSql = true }; /* END TableDescription MITARBEITER */
			// Size 1 mirrors the char(1) key column BEZEICHNUNG.
			theTable.Parameters.Add(new SqlParameterData("@Bezeichnung", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Person", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Gebdatum", System.Data.DbType.DateTime));
			theTable.Parameters.Add(new SqlParameterData("@Soznr", System.Data.DbType.Int16));
			theTable.Parameters.Add(new SqlParameterData("@Einstelldatum", System.Data.DbType.DateTime));
			theTable.Parameters.Add(new SqlParameterData("@Anstellungstyp", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Wochenstunden", System.Data.DbType.Int16));
			theTable.Parameters.Add(new SqlParameterData("@Gehalt", System.Data.DbType.Double));
			theTable.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Pruefer", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Erloeskonto", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Kassakonto", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Farbe", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Aktiv", System.Data.DbType.String, 1));
			theTable.Parameters.Add(new SqlParameterData("@Personhistoryid", System.Data.DbType.Int32));
			theTable.ParameterCreated = true;
			return theTable;
		}

		//------------------------------------------------------------------------------------' 
		public static DsTable GetDsTableMitarbeiter()
		{
			// BEZEICHNUNG alone carries isPrimaryKey; ID, PERSON and PERSONHISTORYID are non-null
			// integers with the W$ID domain but are not keys.
			DsTable theTable = new DsTable("MITARBEITER");
			theTable.Properties.Add(new RecordProperty("BEZEICHNUNG", "char", 1, "W$GESELLE", isPrimaryKey: true, allowNull: false));
			theTable.Properties.Add(new RecordProperty("PERSON", "integer", 4, "W$ID", allowNull: false));
			theTable.Properties.Add(new RecordProperty("GEBDATUM", "timestamp", 8, "W$DATUM"));
			theTable.Properties.Add(new RecordProperty("SOZNR", "smallint", 2, "W$SOZNR"));
			theTable.Properties.Add(new RecordProperty("EINSTELLDATUM", "timestamp", 8, "W$DATUM"));
			theTable.Properties.Add(new RecordProperty("ANSTELLUNGSTYP", "integer", 4, "W$FIXWERT_N"));
			theTable.Properties.Add(new RecordProperty("WOCHENSTUNDEN", "smallint", 2, "W$WOCHENST", allowNull: false));
			// GEHALT is the only decimal column in this file; the 8 is passed as its length like
			// the other sizes.
			theTable.Properties.Add(new RecordProperty("GEHALT", "decimal", 8, "W$CURRENCY_N"));
			theTable.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", allowNull: false));
			theTable.Properties.Add(new RecordProperty("PRUEFER", "integer", 4, "W$REFID"));
			theTable.Properties.Add(new RecordProperty("ERLOESKONTO", "integer", 4, "W$REFID"));
			theTable.Properties.Add(new RecordProperty("KASSAKONTO", "integer", 4, "W$REFID"));
			theTable.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID"));
			theTable.Properties.Add(new RecordProperty("FARBE", "integer", 4, "W$FARBE"));
			theTable.Properties.Add(new RecordProperty("AKTIV", "char", 1, "W$BOOL_T", allowNull: false));
			theTable.Properties.Add(new RecordProperty("PERSONHISTORYID", "integer", 4, "W$ID", allowNull: false));
			return theTable;
		}

		#endregion
		#region Table MOBILECHANGES
		//====================================================================================' 
		
		public static TableDescription GetTableMobilechanges(DbInfo dbVersion)
		{
			// Same three builders as MESSGERAET and MITARBEITER: a converted generator, a plain
			// generator, and a converted plain description, all starting from
			// GetDsTableMobilechanges.
			return new TableDescription("Mobilechanges") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableMobilechanges()), 
AutoGenerateChangeSql = true }; /* END TableDescription MOBILECHANGES */
		}

		/// <summary>
		/// Uses the DsTable from GetDsTableMobilechanges as SqlGenerator without any DbInfo
		/// conversion.
		/// </summary>
		public static TableDescription GetTableMobilechanges()
		{
			return new TableDescription("Mobilechanges") { SqlGenerator = GetDsTableMobilechanges(),
AutoGenerateChangeSql = true }; /* END TableDescription MOBILECHANGES */
		}

		/// <summary>
		/// Passes the newly built generator-based description, not the Fix one, through
		/// ConvertTable for the given DbInfo.
		/// </summary>
		public static TableDescription GetTableMobilechangesFix(DbInfo dbVersion)
		{
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableMobilechanges());
		}

		/// <summary>
		/// Hand-written form with nine columns and nine parameters, listed in the same order in
		/// every statement.
		/// </summary>
		public static TableDescription GetTableMobilechangesFix()
		{
			// Keyed on ID like MANGELINHALT and MESSGERAET: @Id is both set and matched in the
			// UPDATE, so a row's ID cannot change through it.
			TableDescription theTable = new TableDescription("Mobilechanges") { SqlSelect =
@"SELECT ID, REFERENZID, OBJEKT, TABID, DATUM, STATE, MSG, IDRANGE, QUITTIERT
							FROM MOBILECHANGES",
SqlInsert = @"INSERT INTO MOBILECHANGES (
							ID, REFERENZID, OBJEKT, TABID, DATUM, STATE, MSG, IDRANGE, QUITTIERT)
							VALUES (
							@Id, @Referenzid, @Objekt, @Tabid, @Datum, @State, @Msg, @Idrange, @Quittiert)",
SqlUpdate = @"UPDATE MOBILECHANGES SET
							ID=@Id, REFERENZID=@Referenzid, OBJEKT=@Objekt, TABID=@Tabid, DATUM=@Datum, STATE=@State, MSG=@Msg, IDRANGE=@Idrange, QUITTIERT=@Quittiert
							WHERE ID=@Id",
SqlDelete = @"DELETE FROM MOBILECHANGES WHERE ID=@Id",
AutoGenerateChangeSql = true }; /* END TableDescription MOBILECHANGES */
			// TABID, STATE and IDRANGE are bound as Int16 and ID and REFERENZID as Int32, and
			// DATUM is bound as DateTime.
			theTable.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Referenzid", System.Data.DbType.Int32));
			theTable.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, 10));
			theTable.Parameters.Add(new SqlParameterData("@Tabid", System.Data.DbType.Int16));
			theTable.Parameters.Add(new SqlParameterData("@Datum", System.Data.DbType.DateTime));
			theTable.Parameters.Add(new SqlParameterData("@State", System.Data.DbType.Int16));
			// At 2048 characters, MSG has the largest explicit parameter size in this file.
			theTable.Parameters.Add(new SqlParameterData("@Msg", System.Data.DbType.String, 2048));
			theTable.Parameters.Add(new SqlParameterData("@Idrange", System.Data.DbType.Int16));
			// QUITTIERT is a one-character string, bound like the AKTIV parameters of the other
			// tables.
			theTable.Parameters.Add(new SqlParameterData("@Quittiert", System.Data.DbType.String, 1));
			theTable.ParameterCreated = true;
			return theTable;
		}

		#endregion
	}
}
