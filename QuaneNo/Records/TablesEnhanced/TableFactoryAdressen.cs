/*
 * Builds table descriptions for the ADRESSE and ORT tables, each holding its select, insert,
 * update and delete SQL, the typed parameters those statements use, a TableId, and
 * ParameterCreated set to true. Every call returns a new TableDescription, so parameter values set
 * by one caller stay on that instance.
 */
using MeldaVex.DBConnection;
using System.Data;

namespace QuaneNo.Records.TablesEnhanced
{
    public static class TableFactoryAdressen
	{
    public static TableDescription GetTableAdresseForOrt()
    {
        // The select joins ORT so the condition can filter by the joined row's PLZ and Ort text,
        // and ADRESSE.ORT holds that row's ID, which is why @Ort is a Decimal here.
        var td = new TableDescription("AdresseForOrt")
        {
            SqlSelect = @"SELECT A.ID, A.STRASSE, A.ORT
							FROM ADRESSE A
                            JOIN ORT ON A.Ort=ORT.ID",
            SqlInsert = @"INSERT INTO ADRESSE (
							ID, STRASSE, ORT)
							VALUES (
							@ID, @STRASSE, @ORT)",
            SqlUpdate = @"UPDATE ADRESSE SET
							ID=@Id, STRASSE=@Strasse, ORT=@Ort
							WHERE ID=@Id",
            SqlDelete = @"DELETE FROM ADRESSE WHERE ID=@Id",
            SqlCondition = @"WHERE PLZ=@Plz AND Ort.Ort=@Ortsname",
            AutoGenerateChangeSql = true
        };
        td.Parameters.Add(new SqlParameterData("@Id", DbType.Decimal));
        td.Parameters.Add(new SqlParameterData("@Strasse", DbType.String, 40));
        // @Plz and @Ortsname feed only SqlCondition; the insert and update statements do not use
        // them.
        td.Parameters.Add(new SqlParameterData("@Plz", DbType.String, 20));
        td.Parameters.Add(new SqlParameterData("@Ortsname", DbType.String, 255));
        // Here @Ort is the numeric ORT id, while in GetTableOrt the same name is a 40-character
        // string.
        td.Parameters.Add(new SqlParameterData("@Ort", DbType.Decimal));

        td.TableId = 1002;
        td.ParameterCreated = true;
        return td;
    }

    public static TableDescription GetTableOrt()
    {
        var td = new TableDescription("Ort")
        {
            SqlSelect = @"SELECT ID, PLZ, STAAT, ORT
							FROM ORT",
            SqlInsert = @"INSERT INTO ORT (
							ID, PLZ, STAAT, ORT)
							VALUES (@ID, @PLZ, @STAAT, @ORT)",
            SqlUpdate = @"UPDATE ORT SET
							ID=@Id, PLZ=@Plz, STAAT=@Staat, ORT=@Ort
							WHERE ID=@Id",
            SqlDelete = @"DELETE FROM ORT WHERE ID=@Id",
            AutoGenerateChangeSql = true
        };
        td.Parameters.Add(new SqlParameterData("@Id", DbType.Decimal));
        // The declared sizes cap PLZ at 6, STAAT at 3 and ORT at 40 characters.
        td.Parameters.Add(new SqlParameterData("@Plz", DbType.String, 6));
        td.Parameters.Add(new SqlParameterData("@Staat", DbType.String, 3));
        td.Parameters.Add(new SqlParameterData("@Ort", DbType.String, 40));
        td.ParameterCreated = true;
        td.TableId = 1054;

        return td;
    }

    }
}
