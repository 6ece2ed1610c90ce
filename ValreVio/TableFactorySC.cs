/*
 * Static builders that each return a TableDescription for one table: select text, WHERE condition,
 * ordering, row limit, the record type rows are loaded into, and named parameters. Most
 * descriptions filter with LIKE on an object-number parameter that is declared here without a
 * value, so the caller sets the pattern before running the query. Descriptions with
 * AutoGenerateChangeSql rely on the SqlGenerator they are given, while ANWENDER and CHANGES carry
 * their own write statements. GetDBOptions binds its value at creation, and GetArbitraryTable
 * takes ready-made parameters from the caller. Only GetTableAnwender passes its result through
 * TableFactoryLegacy.ConvertTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using SCRecords.EntityEnhanced;
using QuaneNo.Base.TablesEnhanced;
using QuaneNo.Records;


namespace ValreVio
{
    public class TableFactorySC
    {

        public static TableDescription GetTableAnwender(DbInfo dbVersion)
        {
            var table = new TableDescription("ANWENDER")
            {
                TableId = 88,
                PrimaryKey = "NAME",
                SqlSelect = @"SELECT ID, NAME, IDRange, Akt_G, CAST(TYP AS CHAR(1)) TYP, JAHR, 0 GID, DBVERSION, DEVICEID, KASSAKONTO, AUFTRAGLFDNR, NR 
                            FROM ANWENDER",
                SqlCondition = "WHERE Aktiv='J' AND TYP IN (2,5,6)",
                SqlUpdate = 
                    @"UPDATE ANWENDER SET Akt_G=@Akt_g, Auftraglfdnr=@Auftraglfdnr WHERE Name=@Name AND Akt_G<@Akt_g"
            };
            // These three parameters match the placeholders used in SqlUpdate by name;
            // @Auftraglfdnr is declared as Int16.
            table.Parameters.Add(new SqlParameterData("@Name", DbType.String));
            table.Parameters.Add(new SqlParameterData("@Akt_g", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Auftraglfdnr", DbType.Int16));
            return TableFactoryLegacy.ConvertTable(dbVersion, table);
        }

        public static TableDescription GetFilteredObjekteAndroid(DbInfo dbInfo)
        {
            var table = new TableDescription("JAHRESOBJEKT")
            {
                SqlSelect = @"SELECT X.Id, X.Nummer, X.Titelname, X.Adresse, X.PLZ, X.Ort FROM Jahresobjekte X",
                SqlCondition =
                    @"WHERE X.Jahr = @JAHR and X.Nummer  like @NUMMER",
                AutoGenerateChangeSql = true,
                SqlOrder = "ORDER BY X.Nummer",
                RecordType = typeof (SCObjekt),
                FirstFieldIndex = 0,
                Limit = 200,
                DbInfo = dbInfo,
                SqlGenerator = TableFactory.GetDsTableJahresobjekte(),
                TableId = 1048
            };
            table.Parameters.Add(new SqlParameterData("@NUMMER", DbType.String));
            table.Parameters.Add(new SqlParameterData("@JAHR", DbType.String));
            return table;
        }



        /// <summary>
        /// Starts from Objekt and follows the resident to Person, then to Adresse and Ort. Because
        /// these are inner joins, an object without a resident, address or place is not returned.
        /// Titelname joins title, first name and surname with single spaces, and COALESCE turns a
        /// missing part into an empty string. For example, a person without a title gives " Anna
        /// Muster" with a leading space.
        /// </summary>
        public static TableDescription GetFilteredObjekte(DbInfo dbInfo)
        {
            var table = new TableDescription("JAHRESOBJEKT")
            {
               SqlSelect = @"SELECT X.Nummer, X.ID, COALESCE(P.Titel,'') || ' ' || COALESCE(P.Vorname,'')|| ' ' || COALESCE(P.Name1,'') as Titelname, A.Strasse, P.Hnr, OO.PLZ Plz
                            FROM Objekt X
                            JOIN Person P ON X.Bewohner=P.ID
                            JOIN Adresse A ON P.Adresse=A.ID
                            JOIN ORT OO ON A.Ort=OO.ID",
                SqlCondition =
                    @"WHERE X.Nummer  like @NUMMER AND COALESCE(OO.PLZ,'') || COALESCE(A.Strasse,'') || COALESCE(P.Hnr,'') like @ADRESSE AND COALESCE(P.Titel,'') || COALESCE(P.Vorname,'') || COALESCE(P.Name1,'') like @TITELNAME",
                AutoGenerateChangeSql = true,
                SqlOrder = "ORDER BY X.Nummer",
                RecordType = typeof (SCObjekt),
                FirstFieldIndex = 0,
                Limit = 200,
                DbInfo = dbInfo,
                SqlGenerator = TableFactory.GetDsTableJahresobjekte(),
                TableId = 1048
            };
            table.Parameters.Add(new SqlParameterData("@NUMMER", DbType.String));
            table.Parameters.Add(new SqlParameterData("@ADRESSE", DbType.String));
            table.Parameters.Add(new SqlParameterData("@TITELNAME", DbType.String));
            return table;
        }

        /// <summary>
        /// Uses the same joins and Titelname expression as GetFilteredObjekte but filters on the
        /// number only. It returns at most 100 rows, uses the Objekt generator and sets no TableId.
        /// </summary>
        public static TableDescription GetObjekteSelection(DbInfo dbInfo)
        {
            var table = new TableDescription("OBJEKT")
            {
                SqlSelect = @"SELECT X.Nummer, X.ID, COALESCE(P.Titel,'') || ' ' || COALESCE(P.Vorname,'') || ' ' || COALESCE(P.Name1,'') as Titelname, A.Strasse, P.Hnr, OO.PLZ Plz
                            FROM Objekt X
                            JOIN Person P ON X.Bewohner=P.ID
                            JOIN Adresse A ON P.Adresse=A.ID
                            JOIN ORT OO ON A.Ort=OO.ID",
                SqlCondition =
                    @"WHERE X.Nummer like @NUMMER",
                AutoGenerateChangeSql = true,
                SqlOrder = "ORDER BY X.Nummer",
                RecordType = typeof(SCObjekt),
                FirstFieldIndex = 0,
                Limit = 100,
                DbInfo = dbInfo,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableObjekt()
            };
            table.Parameters.Add(new SqlParameterData("@NUMMER", DbType.String));
            return table;
        }

        public static TableDescription GetDBOptions(string name)
        {
            var table = new TableDescription("OPTIONS")
            {
                SqlSelect = @"SELECT Wert FROM Options",
                SqlCondition = @"WHERE name =@NAME",
                AutoGenerateChangeSql = true,
                RecordType = typeof (EOptions),
                FirstFieldIndex = 0,
                DbInfo = null,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableOptions()
            };
            table.Parameters.Add(new SqlParameterData("@NAME", DbType.String, name));
            return table;
        }

        public static TableDescription GetGebaeude(DbInfo dbInfo)
        {
            // Returns every Gebaeude column for rows whose OBJEKTNR matches the pattern.
            var table = new TableDescription("GEBAEUDE")
            {
                SqlSelect = @"SELECT *
                            FROM Gebaeude X ",
                SqlCondition =
                    @"WHERE X.OBJEKTNR like @OBJEKTNR",
                AutoGenerateChangeSql = true,
                RecordType = typeof (PGebaeude),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = TableFactory.GetDsTableGebaeude()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKTNR", DbType.String));
            return table;
        }

        public static TableDescription GetParteien(DbInfo dbInfo)
        {
            var table = new TableDescription("PARTEI")
            {
                SqlSelect = @"SELECT PA.Id, PA.Wgsnr, PA.Stiege, PA.Geschoss, COALESCE(PE.Titel,'') || ' ' || COALESCE(PE.Vorname,'') || ' ' || COALESCE(PE.Name1,'') as Titelname 
                            FROM Partei PA JOIN Person PE ON PA.Person=PE.ID",
                SqlCondition =
                    @"WHERE PA.OBJEKT like @OBJEKTNR",
                AutoGenerateChangeSql = true,
                RecordType = typeof (RecordPartei),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTablePartei()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKTNR", DbType.String));
            return table;
        }

        /// <summary>
        /// Chimney groups are matched to the object through their building: they are joined to
        /// GEBAEUDE on GEBAEUDEID and filtered on the building's OBJEKTNR. A group with no matching
        /// building row is left out.
        /// </summary>
        public static TableDescription GetRauchfanggruppen(DbInfo dbInfo)
        {
            var table = new TableDescription("RAUCHFANGGRUPPE")
            {
                SqlSelect = @"SELECT X.*
                            FROM Rauchfanggruppe X JOIN GEBAEUDE G ON G.ID = X.GEBAEUDEID ",
                SqlCondition =
                    @"WHERE G.OBJEKTNR like @OBJEKTNR",
                AutoGenerateChangeSql = true,
                RecordType = typeof (PRauchfanggruppe),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableRauchfanggruppe()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKTNR", DbType.String));
            return table;
        }

        /// <summary>
        /// Same building join as the chimney groups, with floors ordered by Lfdnr.
        /// </summary>
        public static TableDescription GetStockwerke(DbInfo dbInfo)
        {
            var table = new TableDescription("STOCKWERK")
            {
                SqlSelect = @"SELECT X.*
                            FROM Stockwerk X JOIN GEBAEUDE G ON G.ID = X.GEBAEUDEID",
                SqlOrder = "ORDER BY X.Lfdnr",
                SqlCondition = @"WHERE G.OBJEKTNR like @OBJEKTNR",
                AutoGenerateChangeSql = true,
                RecordType = typeof (PStockwerk),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableStockwerk()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKTNR", DbType.String));
            return table;
        }

        public static TableDescription GetFeuerstaetten(DbInfo dbInfo)
        {
            // Filters directly on the Objekt column of Feuerstaette, using a parameter named
            // @OBJEKT rather than @OBJEKTNR.
            var table = new TableDescription("FEUERSTAETTE")
            {
                SqlSelect = @"SELECT *
                            FROM Feuerstaette X ",
                SqlCondition =
                    @"WHERE X.Objekt like @OBJEKT",
                AutoGenerateChangeSql = true,
                RecordType = typeof (RecordFeuer),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = TableFactory.GetDsTableFeuerstaette()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKT", DbType.String));
            return table;
        }

        public static TableDescription GetSketches(DbInfo dbInfo)
        {
            // Filters on the ObjektNr column of Sketch with an @OBJEKTNR pattern.
            var table = new TableDescription("SKETCH")
            {
                SqlSelect = @"SELECT *
                            FROM Sketch X ",
                SqlCondition =
                    @"WHERE X.ObjektNr like @OBJEKTNR",
                AutoGenerateChangeSql = true,
                RecordType = typeof (PSketch),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableSketch()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKTNR", DbType.String));
            return table;
        }

        /// <summary>
        /// Reads change rows with State below 10 in ID order and keyed on ID, using explicit
        /// update, insert and delete statements instead of generated ones. An update writes only
        /// State, ErrorMess and Cnt. An insert writes ID, TABID, TRANSID, STATE, REFERENZID and
        /// DATA and leaves Cnt and ErrorMess to the database.
        /// </summary>
        public static TableDescription GetChanges(DbInfo dbInfo, bool isPc)
        {
             var table = new TableDescription("CHANGES")
            {
                SqlSelect = @"SELECT ID, TABID, TRANSID, STATE, ERRORMESS, REFERENZID, Cnt, DATA FROM CHANGES",
                SqlCondition = @"WHERE State<10",
                PrimaryKey = "ID",
                SqlOrder="ORDER BY ID",
                SqlUpdate =
                    @"UPDATE Changes SET State=@State, ErrorMess=@ErrorMess, Cnt=@Cnt WHERE ID=@Id",
                SqlInsert =
                    @"INSERT INTO Changes (ID, TABID, TRANSID, STATE, REFERENZID, DATA)
                                          VALUES (@Id, @Tabid, @Transid, @State, @Referenzid, @Data)",
                SqlDelete = @"DELETE FROM Changes WHERE Id=@Id"
            };
      
            // The list covers every placeholder used across the update, insert and delete
            // statements, so each statement finds its parameters by name.
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Tabid", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Transid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@State", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Cnt", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Data", DbType.String));       
            table.Parameters.Add(new SqlParameterData("@ErrorMess", DbType.String));
 
            return table;
        }

        public static TableDescription GetRauchfaenge(DbInfo dbInfo)
        {
            // Filters directly on the Objekt column of Rauchfang with @OBJEKT, loading rows into
            // RecordFang.
            var table = new TableDescription("RAUCHFANG")
            {

                SqlSelect = @"SELECT *
                            FROM Rauchfang X ",
                SqlCondition =
                    @"WHERE X.Objekt like @OBJEKT",
                AutoGenerateChangeSql = true,
                RecordType = typeof (RecordFang),
                FirstFieldIndex = 0,
                DbInfo = dbInfo,
                SqlGenerator = QuaneNo.Base.TableFactory.GetDsTableRauchfang()
            };
            table.Parameters.Add(new SqlParameterData("@OBJEKT", DbType.String));
            return table;
        }

        /// <summary>
        /// Builds a description from caller-supplied SQL and loads rows into RecordFields.
        /// </summary>
        public static TableDescription GetArbitraryTable(DbInfo dbInfo,string name, string select, IList<SqlParameterData> parameters)
        {
            var table = new TableDescription(name)
            {
                AutoGenerateChangeSql = true,
                RecordType = typeof (RecordFields),
                FirstFieldIndex = 0,
                DbInfo = dbInfo            
            };
            // The text is split at the first occurrence of upper-case "WHERE", and only when that
            // occurrence is past position 0. For example, "SELECT * FROM T WHERE A=1" becomes
            // SqlSelect "SELECT * FROM T " and SqlCondition "WHERE A=1". Lower-case "where", or
            // text that starts with WHERE, stays whole in SqlSelect.
            if (select.IndexOf("WHERE", StringComparison.Ordinal) > 0)
            {
                table.SqlSelect = select.Substring(0, select.IndexOf("WHERE", StringComparison.Ordinal));
                table.SqlCondition = select.Substring(select.IndexOf("WHERE", StringComparison.Ordinal));
             }
            else
                table.SqlSelect = select;
                
            // A null or empty list adds no parameters. Otherwise each item is added as given, in
            // list order.
            if (parameters != null && parameters.Count > 0)
            {
                foreach (var item in parameters)
                {
                    table.Parameters.Add(item);
                }
            }
            return table;

        }

    }
}
