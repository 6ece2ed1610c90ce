/*
 * Registers two master table descriptions with nested detail tables. TERMINERLEDIGT rows are
 * loaded as RecordKehrung, ordered by ID, with detail tables LEISTUNGEN, AUFTRAG, ARBEIT, MANGEL
 * and AUFGABEN. ANLAGE reads RAUCHFANG rows as RecordAnlage, with detail tables FEUERSTAETTE,
 * MESSUNGEN and AUFGABEN. Each detail has AutoGenerateChangeSql turned off and declares the
 * parameters its WHERE condition uses.
 */
using System;
using System.Data;
using QuaneNo.Base;
using QuaneNo.Records;
using QuaneNo.Records.EntityEnhanced;
using MeldaVex.DBConnection;
using ValreVio;

namespace JALVORO.Engine.Tables
{
    internal class TablesResendData : TableCollection
    {
        /// <summary>
        /// Each Get call builds a new TableDescription, so the AUFGABEN details under the two
        /// masters are separate objects with their own parameter lists.
        /// </summary>
        public TablesResendData()
        {
            TableDescription td = AddNewItem("TERMINERLEDIGT");
            td.PrimaryKey = "ID";
            td.RecordType = typeof(RecordKehrung);
            td.SqlSelect = "SELECT * FROM TERMINERLEDIGT";
            // Five parameters are declared for TERMINERLEDIGT: a DateTime pair, the String @Objekt
            // and an Int32 pair.
            td.Parameters.Add(new SqlParameterData("@VonDatum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@BisDatum", DbType.DateTime));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@VonId", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@BisId", DbType.Int32));
            td.SqlOrder = "ORDER BY ID";
            td.AddDetailTable(GetTableLeistung());
            td.AddDetailTable(GetTableAuftrag());
            td.AddDetailTable(GetTableArbeit());
            td.AddDetailTable(GetTableMangel());
            td.AddDetailTable(GetTableAufgaben());



            // The description is named ANLAGE but selects from RAUCHFANG, restricted by @Objekt
            // and @Bezeichnung, with ID as key.
            TableDescription td2 = AddNewItem("ANLAGE");
            td2.RecordType = typeof(RecordAnlage);
            td2.SqlSelect = "SELECT * FROM RAUCHFANG";
            td2.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td2.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String));
            td2.SqlCondition = "WHERE Objekt=@Objekt AND Bezeichnung=@Bezeichnung";
            td2.PrimaryKey = "ID";
            td2.AddDetailTable(GetTableFeuerstaetten());
            td2.AddDetailTable(GetTableMessungen());
            td2.AddDetailTable(GetTableAufgaben());
        }

        private static TableDescription GetTableLeistung()
        {
            var td = new TableDescription("LEISTUNGEN")
            {
                SqlSelect = "SELECT * FROM Leistung",
                SqlCondition = "WHERE Objekt=@Objekt AND Jahr=@Jahr",
                AutoGenerateChangeSql = false,
                RecordType = typeof(RecordLeistung)
            };
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            return td;
        }

        private static TableDescription GetTableAuftrag()
        {
            var td = new TableDescription("AUFTRAG")
            {
                SqlSelect = "SELECT * FROM Auftrag",
                SqlCondition = "WHERE Objekt=@Objekt AND ErledigtId=@Erledigtid",
                AutoGenerateChangeSql = false,
                RecordType = typeof(EAuftrag)
            };
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            return td;
        }

        private static TableDescription GetTableArbeit()
        {
            var td = new TableDescription("ARBEIT")
            {
                SqlSelect = "SELECT * FROM Arbeit",
                SqlCondition = "WHERE AuftragID=@Auftragid",
                AutoGenerateChangeSql = false,
                RecordType = typeof(EArbeit)
            };
            td.Parameters.Add(new SqlParameterData("@Auftragid", DbType.Int32));
            return td;
        }

        private static TableDescription GetTableMangel()
        {
            var td = new TableDescription("MANGEL")
            {
                SqlSelect = "SELECT * FROM Mangel",
                SqlCondition = "WHERE ErledigtID=@Erledigtid",
                AutoGenerateChangeSql = false,
                RecordType = typeof(EMangel)
            };
            td.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            return td;
        }

        private static TableDescription GetTableFeuerstaetten()
        {
            var td = new TableDescription("FEUERSTAETTE")
            {
                SqlSelect = "SELECT * FROM Feuerstaette",
                SqlCondition = "WHERE Objekt=@Objekt AND Rauchfang=@Rauchfang",
                AutoGenerateChangeSql = false,
                RecordType = typeof(EFeuerstaette)
            };
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String));
            return td;
        }

        private static TableDescription GetTableMessungen()
        {
            // The @Rauchfang filter acts through the joined Feuerstaette row. An emission matches
            // when its Feuerstaette equals the Bezeichnung of a Feuerstaette in the same Objekt
            // whose Rauchfang is @Rauchfang.
            var td = new TableDescription("MESSUNGEN")
            {
                SqlSelect = "Select E.* FROM Emission E \r\n                              JOIN Feuerstaette F ON E.Objekt=F.Objekt AND E.Feuerstaette=F.Bezeichnung",
                SqlCondition = "WHERE E.Objekt=@Objekt AND F.Rauchfang=@Rauchfang",
                AutoGenerateChangeSql = false,
                RecordType = typeof(EEmission)
            };
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String));
            return td;
        }

        private static TableDescription GetTableAufgaben()
        {
            // Both joins are LEFT, so an Aufgaben row survives when ReferenzID hits only one of
            // the tables. The OR then keeps rows whose ReferenzID is the ID of the Rauchfang named
            // @Rauchfang, or of a Feuerstaette on it. Rows referring to neither fail, since both
            // comparisons meet NULL.
            var td = new TableDescription("AUFGABEN")
            {
                SqlSelect = "Select A.* FROM Aufgaben A\r\n                              LEFT JOIN Rauchfang R ON A.Objekt=R.Objekt AND R.ID=A.ReferenzID\r\n                              LEFT JOIN Feuerstaette F ON A.Objekt=F.Objekt AND F.ID=A.ReferenzID",
                SqlCondition = "WHERE A.Objekt=@Objekt AND (R.Bezeichnung=@Rauchfang OR F.Rauchfang=@Rauchfang)",
                AutoGenerateChangeSql = false,
                RecordType = typeof(EAufgaben)
            };
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Rauchfang", DbType.String));
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            return td;
        }

    }
}
