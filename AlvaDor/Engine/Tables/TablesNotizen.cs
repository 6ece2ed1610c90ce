/*
 * Registers the notes table with select, refresh, insert, update and delete statements. It also
 * registers a select-only list of responsible persons taken from Eingabe. Notes are loaded per
 * object, and only those with Mobile='J' are returned.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Tables
{
    public class TablesNotizen : TableCollection
    {
        public TablesNotizen()
        {
            TableDescription td = AddNewItem("NOTIZEN");
            // The description is named NOTIZEN, while the database table is NOTIZ.
            td.Tablename = "NOTIZ";
            td.SqlSelect = "SELECT * FROM Notiz";
            td.SqlCondition = "WHERE Mobile='J' AND Objekt=@Objekt";
            // RefreshCondition selects one note by ID alone, without the Mobile or Objekt test
            // used for loading.
            td.RefreshCondition = "WHERE ID=@Id";
            td.PrimaryKey = "ID";
            td.SqlUpdate = @"UPDATE NOTIZ SET DATENSATZ=@Datensatz, INHALT=@Inhalt, TABELLE=@Tabelle, OBJEKT=@Objekt,
                                   ERSTELLDATUM=@Erstelldatum, WARNDATUM=@Warndatum, TYP=@Typ,
                                   QUITTIERT=@Quittiert, ZUSTAENDIG=@Zustaendig, MOBILE=@Mobile
                WHERE ID=@Id";
            // Mobile comes from @Mobile, so a note inserted with any value other than 'J' is not
            // returned by the object filter above.
            td.SqlInsert = @"INSERT INTO NOTIZ(ID, Objekt, DATENSATZ, INHALT, TABELLE, ERSTELLDATUM, WARNDATUM, TYP, QUITTIERT, ZUSTAENDIG, MOBILE)
                            VALUES (@Id, @Objekt, @Datensatz, @Inhalt, @Tabelle, @Erstelldatum, @Warndatum, @Typ, @Quittiert, @Zustaendig, @Mobile)";
            td.SqlDelete = "DELETE FROM Notiz WHERE ID=@Id";
            td.TableId = 1047;
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            td.Parameters.Add(new SqlParameterData("@Datensatz", DbType.Int32));
            // @Inhalt has no size, unlike the other string parameters.
            td.Parameters.Add(new SqlParameterData("@Inhalt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Tabelle", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Erstelldatum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Warndatum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Typ", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Quittiert", DbType.String, 1));
            td.Parameters.Add(new SqlParameterData("@Zustaendig", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Mobile", DbType.String, 1));
            td.ParameterCreated = true;

            td = AddNewItem("ZUSTAENDIGE");
            // Wert is aliased to Name and sorted on, and no primary key is set for this list.
            td.SqlSelect = "SELECT Wert Name, Kennung FROM Eingabe";
            td.SqlCondition = "WHERE Typ=2";
            td.SqlOrder = "ORDER BY Wert";
        }
    }    
}
