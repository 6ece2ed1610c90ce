/*
 * Builds the definitions for the ANWENDER and Options tables. GetTableAnwender picks one of three
 * ANWENDER variants from the configuration, and each passes through
 * TableAnwenderLegacy.ConvertTable, so fields are pruned by database version.
 * GetTableAnwenderLegacy is a fixed variant without that step. The Options builders differ in how
 * SQL is supplied: by automatic generation alone, through a DsTable generator, or as explicit
 * SELECT, INSERT, UPDATE and DELETE statements.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public class TableFactoryApp
    {
        /// <summary>
        /// Only a Beldadex configuration on a PC gets the PC variant, widened to more user types
        /// when UseRemoteLap is set; every other configuration gets the basic variant.
        /// </summary>
        public static TableDescription GetTableAnwender(IDbConfiguration configuration, DbInfo dbInfo)
        {
            if (configuration is IBeldadexConfiguration winConf)
            {
                if (!configuration.IsPc)
                    return GetTableAnwender(dbInfo);
                if (!winConf.UseRemoteLap)
                    return GetTableAnwenderPc(dbInfo);
                return GetTableAnwenderLapSync(dbInfo);
            }

            return GetTableAnwender(dbInfo);
        }

        private static TableDescription GetTableAnwenderLapSync(DbInfo dbVersion)
        {
            var table = GetTableAnwenderPc(dbVersion);
            // Keeps the PC select and update, but also loads users of types 4 and 6 besides 2, 5
            // and 7.
            table.SqlCondition = "WHERE Aktiv='J' AND TYP IN (2,4,5,6,7)";
            return table;
        }

        /// <summary>
        /// Basic variant: TYP is cast to a single character and GID is the constant 0.
        /// </summary>
        private static TableDescription GetTableAnwender(DbInfo dbVersion)
        {
            var table = new TableDescription("ANWENDER")
            {
                TableId = 88,
                SqlSelect = @"SELECT ID, NAME, IDRange, Akt_G, CAST(TYP AS CHAR(1)) TYP, JAHR, 0 GID, DBVERSION, DEVICEID, KASSAKONTO, AUFTRAGLFDNR, NR 
                            FROM ANWENDER",
                SqlCondition = "WHERE Aktiv='J' AND TYP IN (2,5,7)",
                SqlUpdate = "UPDATE ANWENDER SET Akt_G=@Akt_g, Typ=@Typ, Auftraglfdnr=@Auftraglfdnr WHERE Name=@Name AND Akt_G<@Akt_g"
            };

            // The update writes only where the stored Akt_G is lower than the new value, so Akt_G
            // can only rise: with 5 stored, writing 4 changes nothing and writing 6 updates the
            // row.
            table.Parameters.Add(new SqlParameterData("@Name", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Akt_g", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Auftraglfdnr", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Typ", DbType.String));

            table.PrimaryKey = "NAME";
            return TableAnwenderLegacy.ConvertTable(dbVersion, table);
        }

        /// <summary>
        /// The PC variant adds EXCHANGEPATH, LASTSYNC and Options. It takes GID from GEN_ID(G$ID,
        /// 0), which returns the generator's current value without advancing it, and its update
        /// sets only LASTSYNC and Typ.
        /// </summary>
        private static TableDescription GetTableAnwenderPc(DbInfo dbVersion)
        {
            var table = new TableDescription("ANWENDER")
            {
                TableId = 88,
                SqlSelect = @"SELECT ID, NAME, IDRange, Akt_G, TYP, JAHR, EXCHANGEPATH, GEN_ID(G$ID, 0) GID, DBVERSION, DEVICEID, LASTSYNC, KASSAKONTO, AUFTRAGLFDNR, NR, Options
                            FROM ANWENDER",
                    SqlCondition = "WHERE Aktiv='J' AND TYP IN (2,5,7)",
                    SqlUpdate = "UPDATE ANWENDER SET LASTSYNC=@Lastsync, Typ=@Typ WHERE Name=@Name"
            };

            table.Parameters.Add(new SqlParameterData("@Name", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Akt_g", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Lastsync", DbType.DateTime));
            table.Parameters.Add(new SqlParameterData("@Typ", DbType.String));

            table.PrimaryKey = "NAME";
            return TableAnwenderLegacy.ConvertTable(dbVersion, table);
        }
        /// <summary>
        /// Fixed layout with a constant DBVERSION literal and the filter inside the select itself;
        /// it skips TableAnwenderLegacy, so no fields are pruned.
        /// </summary>
        public static TableDescription GetTableAnwenderLegacy(DbInfo dbVersion)
        {
            var table = new TableDescription("ANWENDER");
            table.TableId = 88;
            table.SqlSelect = @"SELECT ID, NAME, IDRange, Akt_G, CAST(TYP AS CHAR(1)) TYP, JAHR, 0 GID, 'M01.03.00' DBVERSION
                            FROM ANWENDER WHERE Aktiv='J' AND TYP IN (2,5,7)";

            table.SqlUpdate = "UPDATE ANWENDER SET Akt_G=@Akt_g WHERE Name=@Name AND Akt_G<@Akt_g";

            table.Parameters.Add(new SqlParameterData("@Name", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Akt_g", DbType.Int32));

            table.PrimaryKey = "NAME";
            return table;
        }

        /// <summary>
        /// individuelle Options
        /// </summary>
        public static TableDescription GetTableOptions(DbInfo dbVersion)
        {
            // Carries only the table name and leaves the change SQL to automatic generation.
            var table = new TableDescription("Options");

            table.AutoGenerateChangeSql = true;

            return table;
        }

        public static TableDescription GetTableOptions()
        {
            // Uses the DsTable from GetDsTableOptions as the generator for the table's SQL.
            var table = new TableDescription("Options")
            {
                SqlGenerator = GetDsTableOptions(),
                AutoGenerateChangeSql = true
            };

            return table;
        }

        /// <summary>
        /// Optionen ohne create index
        /// </summary>
        public static TableDescription GetTableOptionsFix()
        {
            // UPDATE and DELETE select rows by NAME, so NAME acts as the key and ID is just
            // another column.
            var table = new TableDescription("Options")
            {
                SqlSelect = @"SELECT NAME, WERT, ID
							FROM OPTIONS",

                SqlInsert = @"INSERT INTO OPTIONS (
							NAME, WERT, ID)
							VALUES (
							@NAME, @WERT, @ID)",

                SqlUpdate = @"UPDATE OPTIONS SET
							NAME=@Name, WERT=@Wert, ID=@Id
							WHERE NAME=@Name",

                SqlDelete = "DELETE FROM OPTIONS WHERE NAME=@Name",

                AutoGenerateChangeSql = true
            };

            // The sizes 40 and 255 match the NAME and WERT lengths in GetDsTableOptions.
            table.Parameters.Add(new SqlParameterData("@Name", DbType.String, 40));
            table.Parameters.Add(new SqlParameterData("@Wert", DbType.String, 255));
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.ParameterCreated = true;

            return table;
        }

        public static DsTable GetDsTableOptions()
        {
            // Columns: NAME varchar 40, WERT varchar 255 and ID integer 4, each with its domain
            // name.
            DsTable table = new DsTable("OPTIONS");
            table.Properties.Add(new RecordProperty("NAME", "varchar", 40, "W$NAME", true, false, false, null));
            table.Properties.Add(new RecordProperty("WERT", "varchar", 255, "W$TEXTLARGE", false, true, false, null));
            table.Properties.Add(new RecordProperty("ID", "integer", 4, "W$LOGID", false, false, false, null));
            return table;
        }

    }
}
