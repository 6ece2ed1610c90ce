using System;
using System.Data;

using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public class TablesSettings : TablesSettingsLegacy
    {
        /// <summary>
        /// Version 22305 or higher switches both LOG_TABLES selects to also read TABOPTIONS; lower
        /// versions keep the base selects.
        /// </summary>
        public void ChangeVersion(DbInfo dbVersion)
        {
            if ((int)dbVersion >= 22305)
                ChangeTo22305();
        }

        private void ChangeTo22305()
        {
            // Names are compared case-sensitively with those given in the base constructor.
            foreach (TableDescription tabledesc in Items)
            {
                if (tabledesc.Name.Equals("LOG_TABLES"))
                {
                    tabledesc.SqlSelect = "SELECT TABID ID, TABNAME, SYNCWRITE, SYNCREAD, SQL_INSERT, TABOPTIONS FROM LOG_TABLES";
                }
                if (tabledesc.Name.Equals("LOG_TABLES_MOBILE"))
                {
                    // The mobile form keeps its INTEGER cast and still leaves out SQL_INSERT.
                    tabledesc.SqlSelect = "SELECT CAST(TABID AS INTEGER) ID, TABNAME, SYNCWRITE, SYNCREAD, TABOPTIONS FROM LOG_TABLES";
                }
            }
        }
    }

    public class TablesSettingsLegacy : TableCollection
	{
		public const string SQL_GID = "EXECUTE PROCEDURE GET_ID";

        public TablesSettingsLegacy() 
        {
            //LOG_Tables
            TableDescription tab = AddNewItem("LOG_TABLES");
            tab.SqlSelect = "SELECT TABID ID, TABNAME, SYNCWRITE, SYNCREAD, SQL_INSERT FROM LOG_TABLES";

            //LOG_Tables
            tab = AddNewItem("LOG_TABLES_MOBILE");
            tab.SqlSelect = "SELECT CAST(TABID AS INTEGER) ID, TABNAME, SYNCWRITE, SYNCREAD FROM LOG_TABLES";

            // ArchivDB
            tab = AddNewItem("ARCHIVDB");
            tab.SqlSelect = "SELECT ID, Server, Pfad FROM ArchivDB";

            tab = AddNewItem("OPTIONS");
            // NAME and Wert come back as KENNUNG and TEXT. Only options whose name starts with
            // MOBILE, ROUTE_WEGZEIT and the row with ID 1 are loaded, keyed by ID.
            tab.SqlSelect = "SELECT ID, NAME KENNUNG, Wert TEXT FROM Options";
            tab.SqlCondition = "WHERE (NAME LIKE 'MOBILE%') OR (Name='ROUTE_WEGZEIT') OR (ID=1)";
            tab.PrimaryKey = "ID";

            //Changes Datensätze
            tab = AddNewItem("CHANGES");
            // The insert writes all six columns from typed parameters; DATA is passed as a string
            // with no size.
            tab.TableId = 0;
            tab.SqlSelect = "SELECT ID, TABID, TRANSID, STATE, REFERENZID, DATA FROM Changes";
            tab.SqlInsert = @"INSERT INTO Changes (ID, TABID, TRANSID, STATE, REFERENZID, DATA)
                                                        VALUES (@Id, @Tabid, @Transid, @State, @Referenzid, @Data)";

            tab.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Tabid", DbType.Int16));
            tab.Parameters.Add(new SqlParameterData("@Transid", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@State", DbType.Int16));
            tab.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Data", DbType.String));
            tab.PrimaryKey = "ID";

            // MaxId Table Changes
            tab = AddNewItem("MAXID_CHANGES");
            // Highest change id strictly between the VON and BIS that GetRange returns for the
            // range; MAX yields null when no row falls inside.
            tab.SqlSelect = @"SELECT MAX(ID) Id FROM Changes 
                             WHERE ID>(Select VON FROM GetRange(@Idrange)) AND Id<(Select BIS FROM GetRange(@Idrange))";
            tab.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

            //Mobile
            tab = AddNewItem("MAXID_CHANGES_MOBILE");
            // The upper bound is computed from the range number and there is no lower bound: range
            // 3 gives ID < (3+1)*100000000 = 400000000, so any smaller id counts.
            tab.SqlSelect = @"SELECT MAX(ID) Id FROM Changes
                             WHERE ID < (@Idrange +1) * 100000000";
            tab.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

            // MaxId Table TerminErledigt
            tab = AddNewItem("MAXID_TERMINE");
            // Same exclusive GetRange bounds as MAXID_CHANGES, applied to TerminErledigt.
            tab.SqlSelect = @"SELECT MAX(ID) Id FROM TerminErledigt 
                             WHERE ID>(Select VON FROM GetRange(@Idrange)) AND Id<(Select BIS FROM GetRange(@Idrange))";
            tab.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

            //Mobile
            tab = AddNewItem("MAXID_TERMINE_MOBILE");
            // Same computed bound as MAXID_CHANGES_MOBILE, applied to TerminErledigt.
            tab.SqlSelect = @"SELECT MAX(ID) Id FROM TerminErledigt
                             WHERE ID < (@Idrange +1) * 100000000";
            tab.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

            //Felder einer Tabelle aus DB laden
            tab = AddNewItem("FIELD_DEFINITIONS");
            // Reads the columns of a table from RDB$RELATION_FIELDS joined to RDB$FIELDS in
            // position order. The query maps each type code to a name, giving UNKNOWN for codes
            // not listed, and @TableName must equal the stored relation name.
            tab.SqlSelect = @"SELECT
                             rf.RDB$FIELD_POSITION AS field_position,
                             rf.RDB$FIELD_NAME AS field_name,
                             f.RDB$FIELD_TYPE AS field_type,
                             f.RDB$FIELD_LENGTH AS field_length,
                             f.RDB$FIELD_SCALE AS field_scale,
                             CASE f.RDB$FIELD_TYPE
                               WHEN 261 THEN 'BLOB'
                               WHEN 14 THEN 'CHAR'
                               WHEN 40 THEN 'CSTRING'
                               WHEN 11 THEN 'D_FLOAT'
                               WHEN 27 THEN 'DOUBLE'
                               WHEN 10 THEN 'FLOAT'
                               WHEN 16 THEN
                               CASE f.RDB$FIELD_SUB_TYPE
                               WHEN 1 THEN 'NUMERIC'
                               WHEN 2 THEN 'DECIMAL'
                               END
                               WHEN 8 THEN 'INTEGER'
                               WHEN 9 THEN 'QUAD'
                               WHEN 7 THEN 'SMALLINT'
                               WHEN 12 THEN 'DATE'
                               WHEN 13 THEN 'TIME'
                               WHEN 35 THEN 'TIMESTAMP'
                               WHEN 37 THEN 'VARCHAR'
                               ELSE 'UNKNOWN'
                             END AS field_type_name
                             FROM
                             RDB$RELATION_FIELDS rf
                             JOIN RDB$FIELDS f ON rf.RDB$FIELD_SOURCE = f.RDB$FIELD_NAME
                             WHERE rf.RDB$RELATION_NAME = @TableName
                             ORDER BY rf.RDB$FIELD_POSITION";

            tab.Parameters.Add(new SqlParameterData("@TableName", DbType.String));
            //Mobile
            tab = AddNewItem("FIELD_DEFINITIONS_MOBILE");

            // SQLite form that returns one row per column of the named table.
            tab.SqlSelect = "PRAGMA table_info(@TableName);";

            tab.Parameters.Add(new SqlParameterData("@TableName", DbType.String));
        }


    }
}
