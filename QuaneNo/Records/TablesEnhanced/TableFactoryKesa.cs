/*
 * Builds the TableDescription for KESAKESSELTYPEN: a select over all twelve columns, an insert and
 * an update writing the same twelve, a delete by ID, and one parameter per column. Unlike the
 * address factory, no TableId is assigned and no SqlCondition is set, so the select text has no
 * WHERE clause of its own.
 */
using System.Data;
using MeldaVex.DBConnection;

namespace QuaneNo.Records.TablesEnhanced
{
    public static class TableFactoryKesa
    {
        public static TableDescription GetTableKesakesseltypen()
        {
            // Column order in the select, insert and update matches the order in which the
            // parameters are added below.
            var td = new TableDescription("Kesakesseltypen")
            {
                SqlSelect = @"SELECT ID, HERSTELLERID, KATEGORIEID, BEZEICHNUNG, VORRUECKLAUFID, BRENNSTOFFID, NENNWAERMELEISTUNG, UEBERUNTERDRUCK, ABGASTEMP, STANDWAND, ABGASSTUTZEN, ERSTAUFNAHME
							FROM KESAKESSELTYPEN",
                SqlInsert = @"INSERT INTO KESAKESSELTYPEN (
							ID, HERSTELLERID, KATEGORIEID, BEZEICHNUNG, VORRUECKLAUFID, BRENNSTOFFID, NENNWAERMELEISTUNG, UEBERUNTERDRUCK, ABGASTEMP, STANDWAND, ABGASSTUTZEN, ERSTAUFNAHME)
							VALUES (
							@ID, @HERSTELLERID, @KATEGORIEID, @BEZEICHNUNG, @VORRUECKLAUFID, @BRENNSTOFFID, @NENNWAERMELEISTUNG, @UEBERUNTERDRUCK, @ABGASTEMP, @STANDWAND, @ABGASSTUTZEN, @ERSTAUFNAHME)",
                SqlUpdate = @"UPDATE KESAKESSELTYPEN SET
							ID=@Id, HERSTELLERID=@Herstellerid, KATEGORIEID=@Kategorieid, BEZEICHNUNG=@Bezeichnung, VORRUECKLAUFID=@Vorruecklaufid, BRENNSTOFFID=@Brennstoffid, NENNWAERMELEISTUNG=@Nennwaermeleistung, UEBERUNTERDRUCK=@Ueberunterdruck, ABGASTEMP=@Abgastemp, STANDWAND=@Standwand, ABGASSTUTZEN=@Abgasstutzen, ERSTAUFNAHME=@Erstaufnahme
							WHERE ID=@Id",
                SqlDelete = @"DELETE FROM KESAKESSELTYPEN WHERE ID=@Id",
                AutoGenerateChangeSql = true
            };
            // Id and Herstellerid are Decimal, while Kategorieid, Vorruecklaufid, Brennstoffid and
            // Erstaufnahme are Int32.
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Decimal));
            td.Parameters.Add(new SqlParameterData("@Herstellerid", DbType.Decimal));
            td.Parameters.Add(new SqlParameterData("@Kategorieid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 255));
            td.Parameters.Add(new SqlParameterData("@Vorruecklaufid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Brennstoffid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Nennwaermeleistung", DbType.Boolean));
            // Ueberunterdruck and Standwand are declared as one-character strings.
            td.Parameters.Add(new SqlParameterData("@Ueberunterdruck", DbType.String, 1));
            td.Parameters.Add(new SqlParameterData("@Abgastemp", DbType.Boolean));
            td.Parameters.Add(new SqlParameterData("@Standwand", DbType.String, 1));
            td.Parameters.Add(new SqlParameterData("@Abgasstutzen", DbType.Boolean));
            td.Parameters.Add(new SqlParameterData("@Erstaufnahme", DbType.Int32));
            // ParameterCreated is set only once all twelve parameters are in place.
            td.ParameterCreated = true;
            return td;
        }
    	}
}
