/*
 * Builds a fixed collection of named table descriptions in one constructor. Each entry holds the
 * SQL text, key column, table id and typed parameters that the TableCollection base type works
 * with. Every entry is created by AddNewItem and then filled in through the shared local ti, so
 * each assignment applies to the newest entry until the next AddNewItem call replaces it. Most
 * entries split their query into SqlSelect, SqlCondition and SqlOrder, but MANGEL and OBJEKTTYP
 * put their WHERE clause inside SqlSelect. TERMINE and PFLICHTTERMIN both describe the TERMIN
 * table and share TableId 1073.
 */
using System.Data;
using MeldaVex.DBConnection;

namespace JALVORO.Engine
{
    /// <summary>
    /// The class adds no members of its own. The strings passed to AddNewItem are entry names, and
    /// Tablename is set separately: TERMINE and PFLICHTTERMIN map to TERMIN, OBJEKTTYP maps to
    /// OBJEKT, and MANGEL, PARTEI, MANGELINHALT, SACHVERSTAENDIGE and TERMINTYPEN set no Tablename.
    /// </summary>
    public class TablesEvidenzen : TableCollection
    {
        /// <summary>
        /// Each entry follows the same order: AddNewItem, then SQL, key and id settings, then
        /// Parameters.Add calls, then ParameterCreated. Settings for an entry must come before the
        /// next AddNewItem, because that call reassigns ti.
        /// </summary>
        public TablesEvidenzen(DbInfo dbVersion)
        {
            TableDescription ti = AddNewItem("TERMINE");
            ti.Tablename = "TERMIN";
            // FaelligBis and NaechsterTermin both repeat T.Datum while ErledigtID is NULL and
            // become NULL once it is set. For example, an open row dated on the 5th shows the 5th
            // in both columns, and the same row with an ErledigtID shows NULL in both. ReferenzID
            // and Referenz take the Termin value first and fall back to the joined Aufgaben row
            // when the Termin value is NULL. Pflichttermin is the constant 'J' here, not the
            // stored column.
            ti.SqlSelect = @"SELECT T.ID, T.Datum, T.Jahr, T.VonZeit, T.BisZeit,
                 W.LfdNr, W.WgsNr, W.Stiege, W.Geschoss, T.Parteiid, P.Titel, P.Vorname, P.Name1,
                 CASE WHEN (T.ErledigtID IS NULL) THEN T.Datum ELSE NULL END FaelligBis,
                 CASE WHEN (T.ErledigtID IS NULL) THEN T.Datum ELSE NULL END NaechsterTermin,
                 T.Bezeichnung, T.Mitarbeiter, T.Termintyp, T.Objekt,
                 COALESCE(T.ReferenzID, A.ReferenzID) ReferenzID, COALESCE(T.Referenz, A.Referenz) Referenz,                 
                 T.Text, T.AufgabenID, T.ErledigtID, T.Monat, 'J' Pflichttermin, TT.Kategorie TextTermintyp, TT.Tarif, TT.Formular, A.Periode
                 FROM Termin T
                 LEFT JOIN Aufgaben A ON T.AufgabenID=A.ID
                 LEFT JOIN Termintypen TT ON T.Termintyp=TT.ID
                 LEFT JOIN Partei W ON W.ID=T.ParteiID
                 LEFT JOIN Person P ON W.Person=P.ID";
            // Rows are limited to one Objekt and one Jahr, so a load returns a single year's rows
            // for that Objekt.
            ti.SqlCondition = @"WHERE T.Objekt=@Objekt AND T.Jahr=@Jahr";
            // A refresh reuses the full select with its joins but narrows it to the single row
            // with @Id.
            ti.RefreshCondition = @"WHERE T.ID=@Id";
            ti.SqlOrder = @"ORDER BY T.Termintyp, T.Datum";
            ti.PrimaryKey = "ID";
            // Objekt, Jahr and Monat are not updated. A row whose Datum is moved into another year
            // therefore keeps its old Jahr and still matches the old @Jahr filter.
            ti.SqlUpdate = @"UPDATE Termin SET Datum=@Datum, Mitarbeiter=@Mitarbeiter, Bezeichnung=@Bezeichnung, Termintyp=@Termintyp, Text=@Text, Referenz=@Referenz, ReferenzId=@Referenzid,
                             Erledigtid=@Erledigtid, ParteiId=@Parteiid, AufgabenID=@Aufgabenid, VonZeit=@Vonzeit, BisZeit=@Biszeit, Zeit=@Zeit
                             WHERE ID=@Id";
            // The insert fills Objekt, Jahr and Monat only once. ErledigtID, Referenz and
            // Pflichttermin are not written, so they take whatever the database supplies for
            // omitted columns.
            ti.SqlInsert = @"INSERT INTO Termin(ID, Objekt, Datum, Jahr, Bezeichnung, Mitarbeiter, Termintyp, Text, Monat, AufgabenId, ParteiId, ReferenzId, VonZeit, BisZeit, Zeit)
                                     VALUES (@ID, @Objekt, @Datum, @Jahr, @Bezeichnung, @Mitarbeiter, @Termintyp, @Text, @Monat, @Aufgabenid, @Parteiid, @Referenzid, @Vonzeit, @Biszeit, @Zeit)";
            ti.SqlDelete = "DELETE FROM Termin WHERE ID=@Id";

            // PFLICHTTERMIN uses the same TableId 1073 for the same TERMIN table.
            ti.TableId = 1073;

            // @Objekt is declared with length 10 in every entry that has it, and @Mitarbeiter with
            // length 1.
            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Aufgabenid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Referenz", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 255));
            ti.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            ti.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Vonzeit", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Biszeit", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Zeit", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Text", DbType.String, 255));
            ti.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            // This is set after the last Add of the entry, and each entry that declares parameters
            // repeats the pattern.
            ti.ParameterCreated = true;

            ti = AddNewItem("AUFGABEN");
            ti.Tablename = "AUFGABEN";
            // T.ID is returned twice, as ID and as AufgabenId, and FaelligBis is also returned
            // under the name Datum, so rows carry the same column names that TERMINE returns.
            // Pflichttermin is the constant 'N' here, against 'J' in TERMINE.
            ti.SqlSelect = @"SELECT T.ID, T.ID AufgabenId, T.Basisdatum, T.FaelligBis Datum, T.FaelligBis, T.LetzteDurchfuehrung, T.NaechsterTermin, T.Bezeichnung, T.Text, T.Periode, T.ReferenzID,  T.Referenz,
                         T.Mitarbeiter, T.Termintyp, T.Objekt, T.Parteiid, 
                 W.LfdNr, W.WgsNr, W.Stiege, W.Geschoss, T.Parteiid, P.Titel, P.Vorname, P.Name1,
                         T.Text, 'N' Pflichttermin, TT.Kategorie TextTermintyp, TT.Tarif, TT.Formular
                 FROM Aufgaben T
                 LEFT JOIN Termintypen TT ON T.Termintyp=TT.ID
                 LEFT JOIN Partei W ON W.ID=T.ParteiID
                 LEFT JOIN Person P ON W.Person=P.ID";
            // Unlike TERMINE, rows are filtered only by Objekt and not by year.
            ti.SqlCondition = @"WHERE T.Objekt=@Objekt";
            // A refresh is keyed by @AufgabenId, the name under which the select also returns
            // T.ID, rather than by @Id.
            ti.RefreshCondition = @"WHERE T.ID=@AufgabenId";
            ti.SqlOrder = @"ORDER BY T.Datum";
            ti.PrimaryKey = "ID";
            ti.TableId = 79;

            // The update changes only the schedule columns (LetzteDurchfuehrung, NaechsterTermin,
            // FaelligBis, Periode) and the reference. Bezeichnung, Text, Termintyp and Parteiid
            // are written only by the insert.
            ti.SqlUpdate = @"UPDATE Aufgaben 
                             SET LetzteDurchfuehrung=@Letztedurchfuehrung, NaechsterTermin=@Naechstertermin, FaelligBis=@Faelligbis, Periode=@Periode, Referenz=@Referenz, Referenzid=@Referenzid
                             WHERE ID=@Id";
            ti.SqlInsert = @"INSERT INTO Aufgaben (ID, Objekt, Parteiid, LetzteDurchfuehrung, FaelligBis, NaechsterTermin, Periode, Bezeichnung, Text, ReferenzID, Referenz, Termintyp)
                             VALUES (@Id, @Objekt, @Parteiid, @Letztedurchfuehrung, @Faelligbis, @Naechstertermin, @Periode, @Bezeichnung, @Text, @Referenzid, @Referenz, @Termintyp)";
            ti.SqlDelete = "DELETE FROM Aufgaben WHERE ID=@Id";

            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Faelligbis", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Naechstertermin", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Letztedurchfuehrung", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Periode", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Bezeichnung", DbType.String, 255));
            // @Referenz allows 255 characters here, whereas TERMINE declares it with length 10.
            ti.Parameters.Add(new SqlParameterData("@Referenz", DbType.String, 255));
            ti.Parameters.Add(new SqlParameterData("@Text", DbType.String, 255));
            ti.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            ti.ParameterCreated = true;

            ti = AddNewItem("TERMINERLEDIGT");
            ti.Tablename = "TERMINERLEDIGT";
            // Bezeichnung comes from BearbStatus.Kurz through StatusID and Text comes from UText,
            // so these columns line up by name with the other appointment entries. T.ID is also
            // returned as ErledigtID, the column name TERMINE returns.
            ti.SqlSelect = @"SELECT T.ID, T.Datum, T.Jahr, T.Mitarbeiter, T.ParteiID, T.ReferenzID, T.Termintyp,  B.Kurz Bezeichnung, T.Unterschrift,
                         T.UText Text, T.ZText, T.Monat, T.StatusID, 'J' Pflichttermin, T.ID ErledigtID, TT.Kategorie TextTermintyp, TT.Tarif, TT.Formular
                 FROM TerminErledigt T
                 LEFT JOIN BearbStatus B ON T.StatusID=B.ID
                 LEFT JOIN Termintypen TT ON T.Termintyp=TT.ID";
            // The filter is by Objekt only, with no Jahr condition.
            ti.SqlCondition = "WHERE T.Objekt=@Objekt";
            ti.RefreshCondition = "WHERE T.ID=@Id";
            ti.SqlOrder = "ORDER BY T.Termintyp, T.Datum";
            ti.PrimaryKey = "ID";
            ti.TableId = 1074;

            // No SqlUpdate is set, so this entry defines only insert and delete statements.
            ti.SqlDelete = "DELETE FROM TerminErledigt WHERE ID=@Id";
            // Locked is written as the literal 'J' and has no parameter. Unterschrift2,
            // Unterschrift3 and Bemerkung are written but are not read back by the select above.
            ti.SqlInsert = @"INSERT INTO TerminErledigt (ID, Objekt, Datum, Jahr, Mitarbeiter, Zeit, Termintyp, Statusid, Monat, AufgabenId, ParteiId, ReferenzId, Unterschrift, Unterschrift2, Unterschrift3, UText, ZText, Bemerkung, Locked)
                                     VALUES  (@Id, @Objekt, @Datum, @Jahr, @Mitarbeiter, @Zeit, @Termintyp, @Statusid, @Monat, @Aufgabenid, @Parteiid, @Referenzid, @Unterschrift, @Unterschrift2, @Unterschrift3, @Utext, @Ztext, @Bemerkung, 'J')";

            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            ti.Parameters.Add(new SqlParameterData("@Zeit", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Statusid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Aufgabenid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            // The signature parameters are Binary and are declared with no length.
            ti.Parameters.Add(new SqlParameterData("@Unterschrift", DbType.Binary));
            ti.Parameters.Add(new SqlParameterData("@Unterschrift2", DbType.Binary));
            ti.Parameters.Add(new SqlParameterData("@Unterschrift3", DbType.Binary));
            ti.Parameters.Add(new SqlParameterData("@Utext", DbType.String, 1024));
            ti.Parameters.Add(new SqlParameterData("@Ztext", DbType.String, 1024));
            ti.Parameters.Add(new SqlParameterData("@Bemerkung", DbType.String, 255));
            ti.ParameterCreated = true;

            ti = AddNewItem("PFLICHTTERMIN");
            ti.Tablename = "TERMIN";
            // This select has no joins, unlike TERMINE on the same table, and it reads the stored
            // Pflichttermin column.
            ti.SqlSelect = @"SELECT T.ID, T.Objekt, T.Datum, T.Jahr, T.VonZeit, T.BisZeit, T.Bezeichnung, T.ReferenzID, T.Mitarbeiter, T.Termintyp,  
                         T.Text, T.ErledigtID, T.Monat, T.Pflichttermin
                 FROM Termin T";
            // Only open rows dated strictly after @Datum are returned. With @Datum set to the
            // 10th, a row dated the 10th is excluded, one dated the 11th is included, and any row
            // with an ErledigtID is excluded.
            ti.SqlCondition = @"WHERE T.Objekt=@Objekt AND T.Datum>@Datum AND T.Pflichttermin='J' AND T.ErledigtID IS NULL";
            ti.SqlOrder = @"ORDER BY T.Datum";
            ti.PrimaryKey = "ID";
            // The update changes only Datum and Mitarbeiter. No RefreshCondition or SqlDelete is
            // set for this entry.
            ti.SqlUpdate = "UPDATE Termin SET Datum=@Datum, Mitarbeiter=@Mitarbeiter WHERE ID=@Id";
            // Unlike the TERMINE insert, Pflichttermin comes from a one-character parameter here.
            ti.SqlInsert = @"INSERT INTO Termin (ID, Objekt, Datum, Monat, Jahr, Mitarbeiter, Termintyp, Pflichttermin)
                             VALUES (@Id, @Objekt, @Datum, @Monat, @Jahr, @Mitarbeiter, @Termintyp, @Pflichttermin)";
            ti.TableId = 1073;

            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Datum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Monat", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Mitarbeiter", DbType.String, 1));
            ti.Parameters.Add(new SqlParameterData("@Pflichttermin", DbType.String, 1));
            ti.Parameters.Add(new SqlParameterData("@Termintyp", DbType.Int16));
            ti.ParameterCreated = true;

            ti = AddNewItem("MANGEL");
            // The WHERE clause is part of SqlSelect, and no SqlCondition or SqlOrder is set.
            // Behebungsdatum IS NULL keeps only rows without a Behebungsdatum, and Frist is joined
            // in from Mangelinhalt through MangelId.
            ti.SqlSelect = @"SELECT M.ID, M.Mangelid, M.Objekt, M.Erstelldatum, M.Warndatum, M.Beanstandung, M.Nummer, M.LfdNr, M.Status, 
                  M.Titel, M.Gruppe, M.Text, M.Zusatz, M.Lebensgefahr, M.ErledigtID, M.ParteiID, M.Datensatz, M.Tabelle, I.Frist
                  FROM Mangel M
                  LEFT JOIN Mangelinhalt I ON M.MangelId=I.ID
                  WHERE
                  Objekt=@Objekt
                  AND Behebungsdatum IS NULL";
            ti.SqlInsert = @"INSERT INTO Mangel (ID, Mangelid, Objekt, Erstelldatum, Warndatum, Beanstandung, Status,
                                                 LfdNr, Nummer, Titel, Text, Zusatz, Lebensgefahr, Gruppe, Erledigtid, Parteiid, Tabelle, Datensatz)
                                         VALUES (@ID, @Mangelid, @Objekt, @Erstelldatum, @Warndatum, @Beanstandung, @Status,
                                                 @Lfdnr, @Nummer, @Titel, @Text, @Zusatz, @Lebensgefahr, @Gruppe, @Erledigtid, @Parteiid, @Tabelle, @Datensatz)";
            // This update can set Behebungsdatum. Once it holds a non-null value, the row no
            // longer matches the select on the next load.
            ti.SqlUpdate = @"UPDATE Mangel 
                                SET Warndatum = @Warndatum,
                                    Behebungsdatum = @Behebungsdatum,
                                    Beanstandung = @Beanstandung,
                                    Mangelid = @Mangelid,    
                                    Nummer = @Nummer,
                                    Titel = @Titel,
                                    LfdNr = @Lfdnr,
                                    Text = @Text,
                                    Zusatz = @Zusatz,
                                    Lebensgefahr = @Lebensgefahr,
                                    Gruppe = @Gruppe,
                                    Erledigtid = @Erledigtid,
                                    Parteiid = @Parteiid,
                                    Tabelle = @Tabelle,
                                    Status = @Status,
                                    Datensatz = @Datensatz 
                              WHERE ID=@Id;";
            ti.SqlDelete = "DELETE FROM Mangel WHERE ID=@Id";
            ti.PrimaryKey = "ID";
            ti.TableId = 41;

            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Mangelid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Erstelldatum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Warndatum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Behebungsdatum", DbType.DateTime));
            ti.Parameters.Add(new SqlParameterData("@Beanstandung", DbType.String, 1));
            ti.Parameters.Add(new SqlParameterData("@Nummer", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Titel", DbType.String, 80));
            // @Text and @Zusatz are declared with no length, unlike @Titel at 80.
            ti.Parameters.Add(new SqlParameterData("@Text", DbType.String));
            ti.Parameters.Add(new SqlParameterData("@Zusatz", DbType.String));
            ti.Parameters.Add(new SqlParameterData("@Lebensgefahr", DbType.String, 1));
            ti.Parameters.Add(new SqlParameterData("@Lfdnr", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Gruppe", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Status", DbType.Int16));
            ti.Parameters.Add(new SqlParameterData("@Erledigtid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Parteiid", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Tabelle", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Datensatz", DbType.Int32));
            ti.ParameterCreated = true;

            ti = AddNewItem("OBJEKTTYP");
            ti.Tablename = "OBJEKT";
            // Nummer is returned under the name Objekt, which is also the primary key. The update
            // matches rows on Nummer=@Objekt for the same reason.
            ti.SqlSelect = @"SELECT     O.Nummer Objekt, O.Objekttyp, O.ID
                             FROM Objekt O
                             WHERE Nummer=@Objekt";
            ti.PrimaryKey = "Objekt";
            ti.TableId = 1048;

            ti.SqlUpdate = "UPDATE Objekt SET Objekttyp=@Objekttyp WHERE Nummer=@Objekt";
            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Objekttyp", DbType.String, 255));
            ti.ParameterCreated = true;

            ti = AddNewItem("PARTEI");
            ti.TableId = 56;
            // Person is left-joined, so a Partei without a Person still appears, with empty name
            // columns. Rows are ordered by LfdNr.
            ti.SqlSelect = @"SELECT W.ID, W.Objekt, W.Objekttyp, W.Stiege, W.Geschoss, W.WgsNr, W.LfdNr,
                             P.Name1, P.Name2, P.Name3, P.Titel, P.Vorname
                             FROM Partei W
                             LEFT JOIN Person P ON W.Person=P.ID";
            ti.PrimaryKey = "ID";
            ti.SqlCondition = @"WHERE Objekt=@Objekt";
            ti.SqlOrder = @"ORDER BY LfdNr";
            // Only Objekttyp can be changed through this entry, and no insert or delete statement
            // is set.
            ti.SqlUpdate = @"UPDATE Partei SET Objekttyp=@Objekttyp
                             WHERE  Id=@Id";
            ti.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            ti.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
            ti.Parameters.Add(new SqlParameterData("@Objekttyp", DbType.String, 255));
            ti.ParameterCreated = true;

            ti = AddNewItem("MANGELINHALT");
            // This entry is read-only: it sets no statements or parameters, and its condition
            // keeps rows whose Mobile column is 'J'.
            ti.SqlSelect = @"SELECT ID, Nummer, Titel, Inhalt, Vorschlag, Frist
                             FROM Mangelinhalt";
            ti.SqlCondition = "WHERE Mobile='J'";
            ti.SqlOrder = @"ORDER BY Nummer";
            ti.PrimaryKey = "ID";

            ti = AddNewItem("SACHVERSTAENDIGE");
            // Wert is returned under the name Name and is used for ordering. Rows are limited to
            // Typ=11, and no primary key is set.
            ti.SqlSelect = "SELECT Wert Name, Kennung FROM Eingabe";
            ti.SqlCondition = @"WHERE Typ=11";
            ti.SqlOrder = @"ORDER BY Wert";

            ti = AddNewItem("TERMINTYPEN");
            // The entry returns every column. TERMINE, AUFGABEN and TERMINERLEDIGT join this same
            // table to get Kategorie, Tarif and Formular.
            ti.SqlSelect = "SELECT * FROM Termintypen";
            ti.SqlOrder = "ORDER BY Kategorie";
        }
    }
}
