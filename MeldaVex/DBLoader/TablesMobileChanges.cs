/*
 * A collection holding one table, MOBILECHANGES, with TableId 80. Its select reads all rows of one
 * Idrange ordered by ID. Its insert writes all eight columns through typed parameters, with Objekt
 * limited to 10 and Msg to 2048 characters.
 */
using System.Data;

using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader
{
    public class TablesMobileChanges : TableCollection
    {
        public TablesMobileChanges() 
        {
            //Changes Datensätze
            TableDescription tab = AddNewItem("MOBILECHANGES");
            tab.SqlSelect = @"SELECT M.ID, M.ReferenzId, M.Objekt, M.TabId, M.Datum, M.State, M.Msg, M.Idrange
                  FROM MOBILECHANGES M";
            // Loading requires an @Idrange value; rows belonging to other ranges are not returned.
            tab.SqlCondition = "WHERE M.Idrange=@Idrange";
            tab.SqlOrder = "ORDER BY M.ID";
            tab.PrimaryKey = "ID";
            tab.TableId = 80;

            tab.SqlInsert = @"INSERT INTO MOBILECHANGES (Id, ReferenzId, Objekt, Tabid, Datum, State, Msg, Idrange)
                                           VALUES (@Id, @Referenzid, @Objekt, @Tabid, @Datum, @State, @Msg, @Idrange)";

            tab.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            tab.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            tab.Parameters.Add(new SqlParameterData("@Tabid", DbType.Int16));
            tab.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            tab.Parameters.Add(new SqlParameterData("@State", DbType.Int16));
            tab.Parameters.Add(new SqlParameterData("@Msg", DbType.String, 2048));
            tab.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int16));
            // ParameterCreated is set only after all eight insert parameters are in place.
            tab.ParameterCreated = true;
        }
    }
}
