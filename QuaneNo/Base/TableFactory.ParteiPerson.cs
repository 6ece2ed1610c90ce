/*
 * Builds the table descriptions for the PARTEI, PERSON and RAUCHFANG tables in two styles: fixed
 * SQL text with a hand-built parameter list, or a DsTable column list set as the SqlGenerator. The
 * argument-less Fix methods spell out SELECT, INSERT, UPDATE and DELETE and register one typed
 * parameter per column. The GetDsTable methods describe the same columns as RecordProperty
 * entries. The overloads taking DbInfo first pass their DsTable or TableDescription through
 * TableFactoryLegacy.ConvertTable with that database version. The methods keep no shared state
 * between calls.
 */
using System;
using MeldaVex.DBConnection;
using QuaneNo.Base.TablesEnhanced;

namespace QuaneNo.Base
{
	public partial class TableFactory
	{
		#region Auswertungsdefinition

		/// <summary>
		/// Returns a PARTEI description whose four statements are written out by hand, so any
		/// column added to the table must be added to the SQL, to the parameter list below and to
		/// GetDsTablePartei together.
		/// </summary>
		public static TableDescription GetTableParteiFix()
		{
			// SORTWGSNR is read by the SELECT but appears in neither INSERT nor UPDATE; UPDATE and
			// DELETE locate the row by @Id, and UPDATE also writes ID back from that same value,
			// so the key does not change.
			TableDescription _Table = new TableDescription("Partei")
			{
				SqlSelect = @"SELECT OBJEKT, WGSNR, PERSON, KUNDE, STIEGE, GESCHOSS, SORTWGSNR, ID, OUTLOOKID, LFDNR, KEHRKARTE, LASTCHANGEID, OBJEKTTYP, FREITEXT, GWZ1, GWZ2, GWZ3, PARTEINAMEAUFRECHNUNG
							FROM PARTEI",
				SqlInsert = @"INSERT INTO PARTEI (
							OBJEKT, WGSNR, PERSON, KUNDE, STIEGE, GESCHOSS, ID, OUTLOOKID, LFDNR, KEHRKARTE, LASTCHANGEID, OBJEKTTYP, FREITEXT, GWZ1, GWZ2, GWZ3, PARTEINAMEAUFRECHNUNG)
							VALUES (
							@Objekt, @Wgsnr, @Person, @Kunde, @Stiege, @Geschoss, @Id, @Outlookid, @Lfdnr, @Kehrkarte, @Lastchangeid, @Objekttyp, @Freitext, @Gwz1, @Gwz2, @Gwz3, @Parteinameaufrechnung)",
				SqlUpdate = @"UPDATE PARTEI SET
							OBJEKT=@Objekt, WGSNR=@Wgsnr, PERSON=@Person, KUNDE=@Kunde, STIEGE=@Stiege, GESCHOSS=@Geschoss, ID=@Id, OUTLOOKID=@Outlookid, LFDNR=@Lfdnr, KEHRKARTE=@Kehrkarte, LASTCHANGEID=@Lastchangeid, OBJEKTTYP=@Objekttyp, FREITEXT=@Freitext, GWZ1=@Gwz1, GWZ2=@Gwz2, GWZ3=@Gwz3, PARTEINAMEAUFRECHNUNG=@Parteinameaufrechnung
							WHERE ID=@Id",
				SqlDelete = "DELETE FROM PARTEI WHERE ID=@Id",
				AutoGenerateChangeSql = true
			};

			// Parameter names must match the @ placeholders in the SQL exactly, and string sizes
			// mirror the column lengths in GetDsTablePartei, for example 10 for OBJEKT and 255 for
			// OUTLOOKID.
			_Table.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, 10));
			_Table.Parameters.Add(new SqlParameterData("@Wgsnr", System.Data.DbType.String, 10));
			// Integer parameters carry no size; PERSON is an Int32 column of the same type as the
			// ID key of PERSON.
			_Table.Parameters.Add(new SqlParameterData("@Person", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Kunde", System.Data.DbType.String, 10));
			_Table.Parameters.Add(new SqlParameterData("@Stiege", System.Data.DbType.String, 10));
			_Table.Parameters.Add(new SqlParameterData("@Geschoss", System.Data.DbType.String, 10));
			// Size 0 matches the zero length that GetDsTablePartei gives SORTWGSNR.
			_Table.Parameters.Add(new SqlParameterData("@Sortwgsnr", System.Data.DbType.String, 0));
			_Table.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Outlookid", System.Data.DbType.String, 255));
			// Int16 corresponds to the smallint LFDNR column, so values outside -32768 to 32767
			// cannot be passed.
			_Table.Parameters.Add(new SqlParameterData("@Lfdnr", System.Data.DbType.Int16));
			// KEHRKARTE is a single-character column, hence a string parameter of length 1 rather
			// than a boolean.
			_Table.Parameters.Add(new SqlParameterData("@Kehrkarte", System.Data.DbType.String, 1));
			_Table.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Objekttyp", System.Data.DbType.String, 255));
			// No size is given because FREITEXT is a text blob that GetDsTablePartei declares with
			// int.MaxValue as its length.
			_Table.Parameters.Add(new SqlParameterData("@Freitext", System.Data.DbType.String));
			_Table.Parameters.Add(new SqlParameterData("@Gwz1", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Gwz2", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Gwz3", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Parteinameaufrechnung", System.Data.DbType.String, 1));
			// Set only after the last parameter is added, marking the list as already built.
			_Table.ParameterCreated = true;

			return _Table;
		}

		/// <summary>
		/// Describes PARTEI column by column; each RecordProperty gives name, SQL type, length, a
		/// domain name, three flags and a trailing null, in the same column order as the fixed SQL
		/// above.
		/// </summary>
		public static DsTable GetDsTablePartei()
		{
			DsTable _Table = new DsTable("PARTEI");
			_Table.Properties.Add(new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", false, false, false, null));
			_Table.Properties.Add(new RecordProperty("WGSNR", "varchar", 10, "W$SHORTNAME", false, false, false, null));
			_Table.Properties.Add(new RecordProperty("PERSON", "integer", 4, "W$REFID", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("KUNDE", "varchar", 10, "W$OBJNR_N", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("STIEGE", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("GESCHOSS", "varchar", 10, "W$SHORTNAME_N", false, true, false, null));
			// SORTWGSNR has length 0, an empty domain, and is the only PARTEI column whose third
			// flag is true, matching its absence from the hand-written INSERT and UPDATE.
			_Table.Properties.Add(new RecordProperty("SORTWGSNR", "char", 0, "", false, true, true, null));
			// ID is the only column whose first flag is true; it is the column the fixed UPDATE
			// and DELETE filter on.
			_Table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			_Table.Properties.Add(new RecordProperty("OUTLOOKID", "varchar", 255, "W$OUTLOOKID", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("LFDNR", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("KEHRKARTE", "char", 1, "W$BOOL_T", false, false, false, null));
			_Table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("OBJEKTTYP", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			// Firebird text blob type with int.MaxValue as its length and no domain name.
			_Table.Properties.Add(new RecordProperty("FREITEXT", "blob sub_type 1", int.MaxValue, "", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("GWZ1", "integer", 4, "W$GWZ1", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("GWZ2", "integer", 4, "W$GWZ2", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("GWZ3", "integer", 4, "W$GWZ3", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("PARTEINAMEAUFRECHNUNG", "char", 1, "W$BOOL_F", false, false, false, null));

			return _Table;
		}

		/// <summary>
		/// Converts the PERSON DsTable for the given database version and uses the result as the
		/// SqlGenerator, so SQL comes from the column list instead of fixed text.
		/// </summary>
		public static TableDescription GetTablePerson(DbInfo dbVersion)
		{
			TableDescription _Table = new TableDescription("Person")
			{
				SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTablePerson()),
				AutoGenerateChangeSql = true
			};
			return _Table;
		}

		/// <summary>
		/// Same as the DbInfo overload but hands the unconverted DsTable straight to SqlGenerator.
		/// </summary>
		public static TableDescription GetTablePerson()
		{
			TableDescription _Table = new TableDescription("Person")
			{
				SqlGenerator = GetDsTablePerson(),
				AutoGenerateChangeSql = true
			};
			return _Table;
		}

		/// <summary>
		/// Converts the generator-based description from GetTablePerson(), not the hand-written one
		/// from the argument-less GetTablePersonFix.
		/// </summary>
		public static TableDescription GetTablePersonFix(DbInfo dbVersion)
		{
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTablePerson());
		}

		/// <summary>
		/// Hand-written PERSON statements covering 23 columns, kept in the same order as
		/// GetDsTablePerson; the INSERT, UPDATE and parameter list each name all 23.
		/// </summary>
		public static TableDescription GetTablePersonFix()
		{
			// Unlike PARTEI, every selected column is also written by INSERT and UPDATE; UPDATE
			// and DELETE find the row by @Id and UPDATE rewrites ID with that same value.
			TableDescription _Table = new TableDescription("Person")
			{
				SqlSelect = @"SELECT ID, NAME1, NAME2, NAME3, ADRESSE, TEL1, TEL2, EMAIL, BLZ, KTONR, FAX, TITEL, ANREDE, VORNAME, HNR, HNRTXT, WWW, KENNWORT, LASTCHANGEID, TEL3, SMSINDEX, EMAIL2, EMAILPERMISSION
							FROM PERSON",
				SqlInsert = @"INSERT INTO PERSON (
							ID, NAME1, NAME2, NAME3, ADRESSE, TEL1, TEL2, EMAIL, BLZ, KTONR, FAX, TITEL, ANREDE, VORNAME, HNR, HNRTXT, WWW, KENNWORT, LASTCHANGEID, TEL3, SMSINDEX, EMAIL2, EMAILPERMISSION)
							VALUES (
							@Id, @Name1, @Name2, @Name3, @Adresse, @Tel1, @Tel2, @Email, @Blz, @Ktonr, @Fax, @Titel, @Anrede, @Vorname, @Hnr, @Hnrtxt, @Www, @Kennwort, @Lastchangeid, @Tel3, @Smsindex, @Email2, @Emailpermission)",
				SqlUpdate = @"UPDATE PERSON SET
							ID=@Id, NAME1=@Name1, NAME2=@Name2, NAME3=@Name3, ADRESSE=@Adresse, TEL1=@Tel1, TEL2=@Tel2, EMAIL=@Email, BLZ=@Blz, KTONR=@Ktonr, FAX=@Fax, TITEL=@Titel, ANREDE=@Anrede, VORNAME=@Vorname, HNR=@Hnr, HNRTXT=@Hnrtxt, WWW=@Www, KENNWORT=@Kennwort, LASTCHANGEID=@Lastchangeid, TEL3=@Tel3, SMSINDEX=@Smsindex, EMAIL2=@Email2, EMAILPERMISSION=@Emailpermission
							WHERE ID=@Id",
				SqlDelete = "DELETE FROM PERSON WHERE ID=@Id",
				AutoGenerateChangeSql = true
			};

			// Each string size equals the varchar length in GetDsTablePerson, for example 40 for
			// NAME1 and 15 for KTONR; a change to one must be repeated in the other.
			_Table.Parameters.Add(new SqlParameterData("@Id", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Name1", System.Data.DbType.String, 40));
			_Table.Parameters.Add(new SqlParameterData("@Name2", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Name3", System.Data.DbType.String, 255));
			_Table.Parameters.Add(new SqlParameterData("@Adresse", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Tel1", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Tel2", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Email", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Blz", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Ktonr", System.Data.DbType.String, 15));
			_Table.Parameters.Add(new SqlParameterData("@Fax", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Titel", System.Data.DbType.String, 40));
			_Table.Parameters.Add(new SqlParameterData("@Anrede", System.Data.DbType.String, 255));
			_Table.Parameters.Add(new SqlParameterData("@Vorname", System.Data.DbType.String, 40));
			// HNR, SMSINDEX and EMAILPERMISSION are smallint columns, so they use Int16.
			_Table.Parameters.Add(new SqlParameterData("@Hnr", System.Data.DbType.Int16));
			_Table.Parameters.Add(new SqlParameterData("@Hnrtxt", System.Data.DbType.String, 40));
			_Table.Parameters.Add(new SqlParameterData("@Www", System.Data.DbType.String, 255));
			_Table.Parameters.Add(new SqlParameterData("@Kennwort", System.Data.DbType.String, 20));
			_Table.Parameters.Add(new SqlParameterData("@Lastchangeid", System.Data.DbType.Int32));
			_Table.Parameters.Add(new SqlParameterData("@Tel3", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Smsindex", System.Data.DbType.Int16));
			_Table.Parameters.Add(new SqlParameterData("@Email2", System.Data.DbType.String, 80));
			_Table.Parameters.Add(new SqlParameterData("@Emailpermission", System.Data.DbType.Int16));
			// Set after all 23 parameters are registered.
			_Table.ParameterCreated = true;

			return _Table;
		}

		/// <summary>
		/// Column list for PERSON used by both GetTablePerson overloads; ID is again the only
		/// column with the first flag set.
		/// </summary>
		public static DsTable GetDsTablePerson()
		{
			DsTable _Table = new DsTable("PERSON");
			_Table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$ID", true, false, false, null));
			// NAME1 has its second flag false, like OBJEKT, WGSNR, ID, KEHRKARTE and
			// PARTEINAMEAUFRECHNUNG in PARTEI, while the other columns have it true.
			_Table.Properties.Add(new RecordProperty("NAME1", "varchar", 40, "W$NAME", false, false, false, null));
			_Table.Properties.Add(new RecordProperty("NAME2", "varchar", 80, "W$TEXT80", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("NAME3", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			// ADRESSE shares the W$REFID domain with PARTEI.PERSON and the LASTCHANGEID columns.
			_Table.Properties.Add(new RecordProperty("ADRESSE", "integer", 4, "W$REFID", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("TEL1", "varchar", 80, "W$TELNR", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("TEL2", "varchar", 80, "W$TELNR", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("EMAIL", "varchar", 80, "W$TEXT80", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("BLZ", "integer", 4, "W$BLZ_N", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("KTONR", "varchar", 15, "W$KTONR", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("FAX", "varchar", 80, "W$TELNR", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("TITEL", "varchar", 40, "W$TEXT40", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("ANREDE", "varchar", 255, "W$EINGABE", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("VORNAME", "varchar", 40, "W$TEXT40", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("HNR", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("HNRTXT", "varchar", 40, "W$TEXT40", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("WWW", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("KENNWORT", "varchar", 20, "W$TEXT20", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("TEL3", "varchar", 80, "W$TELNR", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("SMSINDEX", "smallint", 2, "W$SHORTNUM_N", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("EMAIL2", "varchar", 80, "W$TEXT80", false, true, false, null));
			_Table.Properties.Add(new RecordProperty("EMAILPERMISSION", "smallint", 2, "W$EMAILPERMISSION", false, true, false, null));

			return _Table;
		}

		/// <summary>
		/// Builds the RAUCHFANG description from GetDsTableRauchfang converted for the given
		/// database version.
		/// </summary>
		public static TableDescription GetTableRauchfang(DbInfo dbVersion)
		{
			TableDescription _Table = new TableDescription("Rauchfang")
			{
				SqlGenerator = TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableRauchfang()),
				AutoGenerateChangeSql = true
			};
			return _Table;
		}

		/// <summary>
		/// Uses the RAUCHFANG column list unconverted as the SqlGenerator.
		/// </summary>
		public static TableDescription GetTableRauchfang()
		{
			TableDescription _Table = new TableDescription("Rauchfang")
			{
				SqlGenerator = GetDsTableRauchfang(),
				AutoGenerateChangeSql = true
			};
			return _Table;
		}

		/// <summary>
		/// Passes the unconverted RAUCHFANG description to the TableDescription overload of
		/// ConvertTable with the given database version.
		/// </summary>
		public static TableDescription GetTableRauchfangFix(DbInfo dbVersion)
		{
			return TableFactoryLegacy.ConvertTable(dbVersion, GetTableRauchfang());
		}
		#endregion
	}
}
