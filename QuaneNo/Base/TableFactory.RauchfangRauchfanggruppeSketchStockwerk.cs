/*
 * Describes database tables as column lists and as ready-made table descriptions built on those
 * lists. Each DsTable method returns a new column list, one RecordProperty per column giving its
 * SQL type, size, a W$ type name and three flags. For Rauchfanggruppe, Sketch, Stockwerk and
 * Termin, the parameterless GetTable method hands that list to a TableDescription as its
 * SqlGenerator. The DbInfo overload first passes the list through TableFactoryLegacy.ConvertTable,
 * and the DbInfo Fix overload converts the finished parameterless description instead. The
 * parameterless Fix methods write their SELECT, INSERT, UPDATE and DELETE text and parameters by
 * hand, so they must be kept in step with the matching column list.
 */
using System;
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
	public partial class TableFactory
	{

        #region Rauchfang

        /// <summary>
        /// Only the raw column list is built for RAUCHFANG. Each call creates a new DsTable and new
        /// RecordProperty objects, so a caller that changes the returned list does not change what
        /// later calls return.
        /// </summary>
        public static DsTable GetDsTableRauchfang()
        {
            // Columns are added in the order written here. The first flag is set only on OBJEKT
            // and BEZEICHNUNG, not on ID. The third flag is set only on SORTFANG, which is also
            // the only column with size 0. Every column typed W$BOOL_T or W$BOOL_F has the second
            // flag false, while the W$BOOLX columns NEBENLUFT, EXPLOSION and KLAPPEIMFANG have it
            // true. The text blobs NOTIZ and STRINGFELD use int.MaxValue as their size. The
            // generic slots are FREI1 to FREI15 (FREI10 onward follow the Z block), BEZ1 to BEZ3,
            // the char(1) B01 to B15 typed W$CHAR, and the numeric Z01 to Z15 typed W$KOMMA.
            return new DsTable("RAUCHFANG")
                    {
                        Properties =
                        {
                           new RecordProperty("OBJEKT", "varchar", 10, "W$OBJNR", true, false, false, null)
                           , new RecordProperty("BEZEICHNUNG", "varchar", 10, "W$SHORTNAME", true, false, false, null)
                           , new RecordProperty("ID", "integer", 4, "W$ID", false, false, false, null)
                           , new RecordProperty("TYPBEZEICHNUNG", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("DURCHMESSER1", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("DURCHMESSER2", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("FANGHOEHE", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("FANGART", "varchar", 10, "W$SHORTNAME_N", false, true, false, null)
                           , new RecordProperty("WAERMESCHUTZ", "smallint", 2, "W$SHORTNUM_N", false, true, false, null)
                           , new RecordProperty("BEFEUERUNG", "char", 1, "W$BOOL_T", false, false, false, null)
                           , new RecordProperty("KEHRTUER", "char", 1, "W$BOOL_T", false, false, false, null)
                           , new RecordProperty("PUTZTUER", "char", 1, "W$BOOL_T", false, false, false, null)
                           , new RecordProperty("ZUGANG", "char", 1, "W$BOOL_F", false, false, false, null)
                           , new RecordProperty("NOTIZ", "blob sub_type 1", int.MaxValue, "", false, true, false, null)
                           , new RecordProperty("LAGE", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FANGART_DRUCK", "varchar", 10, "W$SHORTNAME_N", false, true, false, null)
                           , new RecordProperty("NEBENLUFT", "char", 1, "W$BOOLX", false, true, false, null)
                           , new RecordProperty("EXPLOSION", "char", 1, "W$BOOLX", false, true, false, null)
                           , new RecordProperty("BAUSTOFF", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("KONDENSATABLAUF", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("KOPFAUSBILDUNG", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("KLAPPEIMFANG", "char", 1, "W$BOOLX", false, true, false, null)
                           , new RecordProperty("LAGEPUTZTUER", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("LAGEKEHRTUER", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("KEHRUNGVON", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("ANSCHLUSS", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("ANZAHL", "smallint", 2, "", false, true, false, null)
                           , new RecordProperty("WIRKFANGHOEHE", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("FREI1", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI2", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI3", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI4", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI5", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI6", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI7", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI8", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI9", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("GRUPPE", "smallint", 2, "W$SHORTNUM_N", false, true, false, null)
                           , new RecordProperty("FANGSYSTEM", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("SORTFANG", "char", 0, "", false, true, true, null)
                           , new RecordProperty("CEZEICHENVORH", "char", 1, "W$BOOL_F", false, false, false, null)
                           , new RecordProperty("CEZEICHEN", "varchar", 40, "W$TEXT40", false, true, false, null)
                           , new RecordProperty("ANRGESCHOSSE", "varchar", 12, "", false, true, false, null)
                           , new RecordProperty("UAZEICHENVORH", "char", 1, "W$BOOL_F", false, false, false, null)
                           , new RecordProperty("UAZEICHEN", "varchar", 40, "W$TEXT40", false, true, false, null)
                           , new RecordProperty("LASTCHANGEID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("STRINGFELD", "blob sub_type 1", int.MaxValue, "", false, true, false, null)
                           , new RecordProperty("FTYP", "smallint", 2, "W$SHORTNUM_N", false, true, false, null)
                           , new RecordProperty("LAENGE", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("HOEHEKALT", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("HOEHEDACH", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("RINGSPALT", "numeric", 4, "W$PROZENT_N", false, true, false, null)
                           , new RecordProperty("B01", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B02", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B03", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B04", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B05", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B06", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B07", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B08", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B09", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B10", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B11", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B12", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B13", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B14", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("B15", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("Z01", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z02", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z03", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z04", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z05", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z06", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z07", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z08", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z09", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z10", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z11", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z12", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z13", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z14", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("Z15", "numeric", 4, "W$KOMMA", false, true, false, null)
                           , new RecordProperty("FREI10", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI11", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI12", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI13", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI14", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FREI15", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("BEZ1", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("BEZ2", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("BEZ3", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("BAUJAHR", "smallint", 2, "W$JAHR_N", false, true, false, null)
                           , new RecordProperty("FABRIKAT", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("FANGTYPE", "varchar", 255, "W$EINGABE", false, true, false, null)
                           , new RecordProperty("TEMPERATURKLASSE", "varchar", 10, "W$SHORTNAME_N", false, true, false, null)
                           , new RecordProperty("RUSSBRANDKLASSE", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("KONDENSATKLASSE", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("CHKRUSSBRAND", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("CHKFEUCHTE", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("CHKLUFT", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("CHKRUECKSTROM", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("CHKPRUEFOEFFNUNG", "char", 1, "W$CHAR", false, true, false, null)
                           , new RecordProperty("KESAHERSTELLERID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("KESATYPID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("HERSTELLERID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("PARTEIID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("STOCKWERKID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("RAUCHFANGGRUPPEID", "integer", 4, "W$REFID", false, true, false, null)
                           , new RecordProperty("AUSSEN", "char", 1, "W$BOOL_F", false, false, false, null)
                           , new RecordProperty("PROJEKTGUID", "varchar", 38, "W$GUID", false, true, false, null)
                           , new RecordProperty("GUID", "varchar", 38, "W$GUID", false, true, false, null)
                           , new RecordProperty("LECKRATESOLL", "decimal", 8, "W$KOMMA2", false, true, false, null)
                           , new RecordProperty("LECKRATEIST", "decimal", 8, "W$KOMMA2", false, true, false, null)
                        }
                    };
        }

        #endregion Rauchfang

        #region Rauchfanggruppe

        /// <summary>
        /// Builds a new RAUCHFANGGRUPPE column list on every call and runs it through
        /// TableFactoryLegacy.ConvertTable for the given DbInfo. The converted result becomes the
        /// SqlGenerator of a fresh description. AutoGenerateChangeSql is set to true here, as in
        /// every TableDescription this file creates itself.
        /// </summary>
        public static TableDescription GetTableRauchfanggruppe(DbInfo dbVersion)
        {
			return new TableDescription("Rauchfanggruppe") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableRauchfanggruppe()), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// The same description without conversion: the DsTable itself is assigned to SqlGenerator.
        /// Nothing in this method adapts the list to a DbInfo, so callers that need a
        /// version-specific form use the DbInfo overload.
        /// </summary>
        public static TableDescription GetTableRauchfanggruppe()
        {
			return new TableDescription("Rauchfanggruppe") { SqlGenerator = GetDsTableRauchfanggruppe(), AutoGenerateChangeSql=true };
        }

		/// <summary>
		/// This differs from GetTableRauchfanggruppe(DbInfo) in what gets converted. Here the
		/// complete TableDescription from the parameterless overload is passed to ConvertTable, and
		/// ConvertTable's result is returned unchanged. The other method converts the raw DsTable
		/// and wraps it in a new description.
		/// </summary>
		public static TableDescription GetTableRauchfanggruppeFix(DbInfo dbVersion)
		{
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableRauchfanggruppe());
		}

        /// <summary>
        /// Generates a table description that resembles close the description of a table
        /// that is enhanced with Metadata-Descriptors
        /// </summary>
        public static TableDescription GetTableRauchfanggruppeFix()
        {
            // The SQL and parameters mirror GetDsTableRauchfanggruppe. Integer ID and GEBAEUDEID
            // become DbType.Int32, and varchar(40) BEZEICHNUNG becomes String with size 40. The
            // parameter names are the column names in title case with an @ prefix, for example
            // GEBAEUDEID becomes @Gebaeudeid. UPDATE also assigns ID but filters on the same @Id,
            // so the row keeps its key, and UPDATE and DELETE both match on ID alone. A column
            // added to the DsTable has to be added to all four statements and to Parameters here.
            return new TableDescription("Rauchfanggruppe")
             {

                SqlSelect = @"SELECT ID, GEBAEUDEID, BEZEICHNUNG
							FROM RAUCHFANGGRUPPE",
                SqlInsert = @"INSERT INTO RAUCHFANGGRUPPE (
							ID, GEBAEUDEID, BEZEICHNUNG)
							VALUES (
							@Id, @Gebaeudeid, @Bezeichnung)",
                SqlUpdate = @"UPDATE RAUCHFANGGRUPPE SET
							ID=@Id, GEBAEUDEID=@Gebaeudeid, BEZEICHNUNG=@Bezeichnung
							WHERE ID=@Id",
                SqlDelete = "DELETE FROM RAUCHFANGGRUPPE WHERE ID=@Id",
                 AutoGenerateChangeSql = true,
                Parameters = {
							new SqlParameterData("@Id", System.Data.DbType.Int32),
							new SqlParameterData("@Gebaeudeid", System.Data.DbType.Int32),
							new SqlParameterData("@Bezeichnung", System.Data.DbType.String, 40)
						},
                 ParameterCreated = true
            };
        }

        /// <summary>
        /// Three columns. ID is the only one with the first flag set. GEBAEUDEID carries the
        /// W$REFID type name used by the ...ID reference columns of RAUCHFANG, and only GEBAEUDEID
        /// has the second flag true.
        /// </summary>
        public static DsTable GetDsTableRauchfanggruppe()
        {
            return new DsTable("RAUCHFANGGRUPPE")
            {
				Properties =
					{
						new RecordProperty("ID", "integer", 
							4, "W$ID", 
							true, false, false, null),
						new RecordProperty("GEBAEUDEID", "integer", 
							4, "W$REFID", 
							false, true, false, null),
						new RecordProperty("BEZEICHNUNG", "varchar", 
							40, "", 
							false, false, false, null),
					}
			};
        }

        #endregion Rauchfanggruppe

        #region Sketch

        /// <summary>
        /// Builds a new SKETCH column list, converts it with TableFactoryLegacy.ConvertTable for
        /// the given DbInfo, and uses the result as SqlGenerator. The pattern is the same as the
        /// other DbInfo overloads in this file.
        /// </summary>
        public static TableDescription GetTableSketch(DbInfo dbVersion)
        {
			return new TableDescription("Sketch") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableSketch()), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// Assigns the unconverted SKETCH column list directly as SqlGenerator, with change SQL
        /// generation enabled.
        /// </summary>
        public static TableDescription GetTableSketch()
        {
			return new TableDescription("Sketch") { SqlGenerator = GetDsTableSketch(), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// Converts the whole parameterless Sketch description rather than its column list and
        /// returns ConvertTable's result unchanged.
        /// </summary>
        public static TableDescription GetTableSketchFix(DbInfo dbVersion)
        {
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableSketch());
        }

        /// <summary>
        /// Generates a table description that resembles close the description of a table
        /// that is enhanced with Metadata-Descriptors
        /// </summary>
        public static TableDescription GetTableSketchFix()
        {
            // The parameters follow the SKETCH column types. OBJEKTNR varchar(10) becomes String
            // with size 10. GRUNDRISS and AUFRISS, plain blobs, become Binary. NOTIZ, a blob
            // sub_type 1, becomes String with no size, where the column list uses int.MaxValue.
            // The UPDATE and DELETE statements match on ID only, as in the other hand-written
            // descriptions, and the UPDATE writes every column, so it also overwrites both blob
            // columns on each save.
            return new TableDescription("Sketch")
             {

                SqlSelect = @"SELECT ID, OBJEKTNR, GRUNDRISS, AUFRISS, NOTIZ
							FROM SKETCH",
                SqlInsert = @"INSERT INTO SKETCH (
							ID, OBJEKTNR, GRUNDRISS, AUFRISS, NOTIZ)
							VALUES (
							@Id, @Objektnr, @Grundriss, @Aufriss, @Notiz)",
                SqlUpdate = @"UPDATE SKETCH SET
							ID=@Id, OBJEKTNR=@Objektnr, GRUNDRISS=@Grundriss, AUFRISS=@Aufriss, NOTIZ=@Notiz
							WHERE ID=@Id",
                SqlDelete = "DELETE FROM SKETCH WHERE ID=@Id",
                 AutoGenerateChangeSql = true,
                Parameters = {
							new SqlParameterData("@Id", System.Data.DbType.Int32),
							new SqlParameterData("@Objektnr", System.Data.DbType.String, 10),
							new SqlParameterData("@Grundriss", System.Data.DbType.Binary),
							new SqlParameterData("@Aufriss", System.Data.DbType.Binary),
							new SqlParameterData("@Notiz", System.Data.DbType.String)
						},
                 ParameterCreated = true
            };
        }

        /// <summary>
        /// ID is the only column with the first flag set. OBJEKTNR has the second flag false, while
        /// the three blob columns GRUNDRISS, AUFRISS and NOTIZ have it true and are sized
        /// int.MaxValue. OBJEKTNR uses the same varchar(10) and W$OBJNR type name as OBJEKT in
        /// RAUCHFANG.
        /// </summary>
        public static DsTable GetDsTableSketch()
        {
            return new DsTable("SKETCH")
            {
				Properties =
					{
						new RecordProperty("ID", "integer", 
							4, "W$ID", 
							true, false, false, null),
						new RecordProperty("OBJEKTNR", "varchar", 
							10, "W$OBJNR", 
							false, false, false, null),
						new RecordProperty("GRUNDRISS", "blob", 
							int.MaxValue, "", 
							false, true, false, null),
						new RecordProperty("AUFRISS", "blob", 
							int.MaxValue, "", 
							false, true, false, null),
						new RecordProperty("NOTIZ", "blob sub_type 1", 
							int.MaxValue, "", 
							false, true, false, null),
					}
			};
        }

        #endregion Sketch

        #region Stockwerk

        /// <summary>
        /// Builds a new STOCKWERK column list, converts it with TableFactoryLegacy.ConvertTable for
        /// the given DbInfo, and wraps the result as SqlGenerator of a fresh description.
        /// </summary>
        public static TableDescription GetTableStockwerk(DbInfo dbVersion)
        {
			return new TableDescription("Stockwerk") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableStockwerk()), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// Assigns the unconverted STOCKWERK column list directly as SqlGenerator.
        /// </summary>
        public static TableDescription GetTableStockwerk()
        {
			return new TableDescription("Stockwerk") { SqlGenerator = GetDsTableStockwerk(), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// Converts the complete parameterless Stockwerk description through ConvertTable and
        /// returns that result as is, instead of converting only the column list.
        /// </summary>
        public static TableDescription GetTableStockwerkFix(DbInfo dbVersion)
        {
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableStockwerk());
        }

        /// <summary>
        /// Generates a table description that resembles close the description of a table
        /// that is enhanced with Metadata-Descriptors
        /// </summary>
        public static TableDescription GetTableStockwerkFix()
        {
            // The five parameters track the STOCKWERK columns. ID and GEBAEUDEID are Int32.
            // BEZEICHNUNG varchar(40) becomes String with size 40, TYP varchar(255) becomes String
            // with size 255, and the smallint LFDNR becomes Int16. Changing a size in
            // GetDsTableStockwerk does not change these literals, so both places must be edited
            // together.
            return new TableDescription("Stockwerk")
             {

                SqlSelect = @"SELECT ID, GEBAEUDEID, BEZEICHNUNG, TYP, LFDNR
							FROM STOCKWERK",
                SqlInsert = @"INSERT INTO STOCKWERK (
							ID, GEBAEUDEID, BEZEICHNUNG, TYP, LFDNR)
							VALUES (
							@Id, @Gebaeudeid, @Bezeichnung, @Typ, @Lfdnr)",
                SqlUpdate = @"UPDATE STOCKWERK SET
							ID=@Id, GEBAEUDEID=@Gebaeudeid, BEZEICHNUNG=@Bezeichnung, TYP=@Typ, LFDNR=@Lfdnr
							WHERE ID=@Id",
                SqlDelete = "DELETE FROM STOCKWERK WHERE ID=@Id",
                 AutoGenerateChangeSql = true,
                Parameters = {
							new SqlParameterData("@Id", System.Data.DbType.Int32),
							new SqlParameterData("@Gebaeudeid", System.Data.DbType.Int32),
							new SqlParameterData("@Bezeichnung", System.Data.DbType.String, 40),
							new SqlParameterData("@Typ", System.Data.DbType.String, 255),
							new SqlParameterData("@Lfdnr", System.Data.DbType.Int16)
						},
                 ParameterCreated = true
            };
        }

        /// <summary>
        /// ID alone has the first flag set. BEZEICHNUNG and LFDNR have the second flag false, while
        /// GEBAEUDEID and TYP have it true. LFDNR uses the W$SHORTNUM type name, where the smallint
        /// columns of RAUCHFANG use W$SHORTNUM_N or W$JAHR_N.
        /// </summary>
        public static DsTable GetDsTableStockwerk()
        {
            return new DsTable("STOCKWERK")
            {
				Properties =
					{
						new RecordProperty("ID", "integer", 
							4, "W$ID", 
							true, false, false, null),
						new RecordProperty("GEBAEUDEID", "integer", 
							4, "W$REFID", 
							false, true, false, null),
						new RecordProperty("BEZEICHNUNG", "varchar", 
							40, "", 
							false, false, false, null),
						new RecordProperty("TYP", "varchar", 
							255, "", 
							false, true, false, null),
						new RecordProperty("LFDNR", "smallint", 
							2, "W$SHORTNUM", 
							false, false, false, null),
					}
			};
        }

        #endregion Stockwerk

        #region Termin

        /// <summary>
        /// Termin follows the same scheme: the column list from GetDsTableTermin is converted for
        /// the given DbInfo and used as SqlGenerator of a new description with change SQL
        /// generation enabled.
        /// </summary>
        public static TableDescription GetTableTermin(DbInfo dbVersion)
        {
			return new TableDescription("Termin") { SqlGenerator = TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetDsTableTermin()), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// Uses the GetDsTableTermin column list directly as SqlGenerator, without any DbInfo
        /// conversion.
        /// </summary>
        public static TableDescription GetTableTermin()
        {
			return new TableDescription("Termin") { SqlGenerator = GetDsTableTermin(), AutoGenerateChangeSql = true };
        }

        /// <summary>
        /// Passes the parameterless Termin description, not its column list, through ConvertTable
        /// and returns the converted description unchanged.
        /// </summary>
        public static TableDescription GetTableTerminFix(DbInfo dbVersion)
        {
			return TablesEnhanced.TableFactoryLegacy.ConvertTable(dbVersion, GetTableTermin());
        }

        #endregion Termin
    }
}
