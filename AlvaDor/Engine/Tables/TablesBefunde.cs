/*
 * Builds a table collection with one description, BEFUNDE, that holds the select, filter, order
 * and the insert, update and delete SQL for the Befund table. The database version picks whether
 * insert and update include the Notiz column. One shared parameter list serves every statement,
 * and the constructor marks it as filled once it is built.
 */
using System;
using MeldaVex.DBConnection;
using System.Data;

namespace AlvaDor.Engine.Tables
{
    public class TablesBefunde : TableCollection
    {
        public TablesBefunde(DbInfo dbInfo)
        {
            // The entry is named BEFUNDE, while the SQL below names the table Befund.
            TableDescription tableDef = AddNewItem("BEFUNDE");
            tableDef.Tablename = "BEFUND";
            tableDef.SqlSelect = @"SELECT *
                 FROM Befund";
            tableDef.SqlCondition = "WHERE Objekt=@Objekt";
            tableDef.SqlOrder = "ORDER BY ID DESC";
            tableDef.PrimaryKey = "ID";
            // Databases below version 30215 get statements without Notiz. For example, version
            // 30214 takes this branch and version 30215 takes the else branch.
            if (dbInfo.DbVersion < 30215)
            {
                // The update leaves Objekt and ParteiID alone, so the insert is the only statement
                // that sets them.
                tableDef.SqlUpdate = @"UPDATE Befund SET Name=@Name, Art=@Art, Datum=@Datum, 
                             Nr=@Nr, Jahr=@Jahr, ReferenzId=@Referenzid, LetzteAenderung=@Letzteaenderung, Formulartyp=@Formulartyp, Dateiname=@Dateiname
                             WHERE Id=@Id";
                tableDef.SqlInsert = @"INSERT INTO Befund (ID, Objekt, ParteiID, Name, Art, Datum, Nr, Jahr, ReferenzId, LetzteAenderung, Formulartyp, Dateiname)
                                     VALUES (@Id, @Objekt, @Parteiid, @Name, @Art, @Datum, @Nr, @Jahr, @Referenzid, @Letzteaenderung, @Formulartyp, @Dateiname)";
            }
            else
            {
                tableDef.SqlUpdate = @"UPDATE Befund SET Name=@Name, Art=@Art, Datum=@Datum, Notiz=@Notiz,
                             Nr=@Nr, Jahr=@Jahr, ReferenzId=@Referenzid, LetzteAenderung=@Letzteaenderung, Formulartyp=@Formulartyp, Dateiname=@Dateiname
                             WHERE Id=@Id";
                tableDef.SqlInsert = @"INSERT INTO Befund (ID, Objekt, ParteiID, Name, Art, Datum, Nr, Jahr, ReferenzId, LetzteAenderung, Formulartyp, Dateiname, Notiz)
                                     VALUES (@Id, @Objekt, @Parteiid, @Name, @Art, @Datum, @Nr, @Jahr, @Referenzid, @Letzteaenderung, @Formulartyp, @Dateiname, @Notiz)";
            }

            tableDef.SqlDelete = "DELETE FROM Befund WHERE ID=@Id";


            tableDef.TableId = 1013;
            // Each name must match a placeholder in the statements. The string sizes cap lengths,
            // for example 10 characters for @Objekt.
            tableDef.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tableDef.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tableDef.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            tableDef.Parameters.Add(new SqlParameterData("@Name", DbType.String, 80));
            tableDef.Parameters.Add(new SqlParameterData("@Art", DbType.String, 40));
            tableDef.Parameters.Add(new SqlParameterData("@Dateiname", DbType.String, 255));
            tableDef.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            tableDef.Parameters.Add(new SqlParameterData("@Nr", DbType.Int16));
            tableDef.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            tableDef.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            tableDef.Parameters.Add(new SqlParameterData("@Letzteaenderung", DbType.DateTime));
            tableDef.Parameters.Add(new SqlParameterData("@Formulartyp", DbType.Int16));
            // @Notiz is declared for every version, but only the statements for version 30215 and
            // later reference it.
            tableDef.Parameters.Add(new SqlParameterData("@Notiz", DbType.String));
            // Set after all thirteen parameters have been added.
            tableDef.ParameterCreated = true;
        }
    }
}
