/*
 * Registers descriptions of lookup tables for employees, routes, streets, pools, categories,
 * statuses and input values. It also describes the pool/object link table, the only one here with
 * insert and delete statements. Several lookups alias their columns to ID, Kennung and Name so
 * they share one shape.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;

namespace AlvaDor.Engine.Tables
{
    public class TablesLogin : TableCollection
    {
        /// <summary>
        /// Clears every object of one pool at once. POOLOBJEKT's delete, by contrast, removes a
        /// single pool/object pair.
        /// </summary>
        public const string SQL_CLEAR_POOL = "DELETE FROM PoolObjekt WHERE PoolID=@Poolid";

        public TablesLogin()
        {
            TableDescription td = AddNewItem("MITARBEITER");
            // Name concatenates first name and Name1 with no separator. A null first name becomes
            // one space and a null Name1 becomes empty, so 'A' with 'B' gives 'AB', and two nulls
            // give ' '.
            td.SqlSelect = @"SELECT M.ID, M.Bezeichnung, COALESCE(P.Vorname, ' ') || COALESCE(P.Name1, '') Name
                             FROM MITARBEITER M
                             JOIN Person P ON M.Person=P.ID";
            // Only active employees are listed, sorted and keyed by Bezeichnung.
            td.SqlCondition = "WHERE M.Aktiv='J'";
            td.SqlOrder = "ORDER BY M.Bezeichnung";
            td.PrimaryKey = "BEZEICHNUNG";

            td = AddNewItem("ROUTEN");
            td.SqlSelect = "SELECT ID, Kurzbezeichnung, Routenname FROM Route";
            td.SqlCondition = "WHERE Aktiviert='J'";
            td.SqlOrder = "ORDER BY Kurzbezeichnung";
            td.PrimaryKey = "ID";

            td = AddNewItem("STRASSEN");
            td.SqlSelect = "SELECT ID, Strasse Name FROM Adresse";
            td.SqlOrder = "ORDER BY Strasse";
            td.PrimaryKey = "ID";

            td = AddNewItem("OBJEKTPOOL");
            // The empty Kennung column gives pools the same ID, Kennung, Name shape as the other
            // lookups.
            td.SqlSelect = "SELECT ID, '' Kennung, Bezeichnung Name FROM Pool";
            td.SqlCondition = "WHERE Mobile='J'";
            td.SqlOrder = "ORDER BY Bezeichnung";
            td.PrimaryKey = "ID";

            td = AddNewItem("TARIFKATEGORIE");
            td.SqlSelect = "Select ID, Kennung, Wert Name FROM Eingabe where Typ=40";
            td.SqlOrder = "ORDER BY Wert";
            td.PrimaryKey = "ID";

            td = AddNewItem("BEARBEITUNGSSTATUS");
            td.SqlSelect = "SELECT ID, Kurz Kennung, Bez Name FROM BearbStatus";
            td.PrimaryKey = "ID";

            td = AddNewItem("EINGABE");
            td.SqlSelect = "SELECT ID, Kennung, Wert, Typ FROM Eingabe";
            td.SqlCondition = "WHERE Typ=11 OR Typ>=500";
            td.SqlOrder = "ORDER BY Wert";
            td.PrimaryKey = "ID";

            td = AddNewItem("POOLOBJEKT");
            td.SqlSelect = "SELECT ID, PoolId, Objekt FROM Poolobjekt";
            td.SqlCondition = "WHERE PoolId=@PoolId";
            // The insert takes an explicit ID from @Id, so the caller supplies the key.
            td.SqlInsert = "INSERT INTO POOLOBJEKT (ID, PoolId, Objekt) VALUES (@Id, @Poolid, @Objekt)";
            td.SqlDelete = "DELETE FROM POOLOBJEKT WHERE PoolId=@Poolid AND Objekt=@Objekt";
            td.PrimaryKey = "ID";
            td.TableId = 60;

            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Poolid", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Objekt", DbType.String));
            td.ParameterCreated = true;

            td = AddNewItem("ROUTENTERMINE");
            td.SqlSelect = @"SELECT Termin1, Termin2, Termin3, Termin4, Termin5, Termin6,
                                    Termin7, Termin8, Termin9, Termin10, Termin11, Termin12
                             FROM Route_Termine";
            // Only schedules with exactly twelve sweeps match, which fits the twelve Termin
            // columns selected. Both route and employee must be supplied.
            td.SqlCondition = "WHERE AnzahlKehrungen=12 AND Route=@Id AND Mitarbeiter=@Mitarbeiter";
            td.PrimaryKey = "ID";
            td.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            td.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String));
            td.ParameterCreated = true;

            td = AddNewItem("SQL");
            // Has no condition, so it returns every Objekt row with all columns.
            td.SqlSelect = "SELECT * FROM Objekt";
            td.PrimaryKey = "ID";
        }
    }
}
