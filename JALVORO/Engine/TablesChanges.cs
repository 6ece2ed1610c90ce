/*
 * Holds the SQL for change synchronization as constants and as table descriptions registered in
 * the constructor. The CHANGES queue works through State bands: its select picks up only rows
 * below 10, and the retry statements subtract fixed amounts to move rows from error bands into
 * lower bands. The LOG_ACTIVITIES queries read only LOG_TOSYNC rows with Status 0 for a given
 * IDRANGE. Other entries read users, options, yearly plan data and scripts.
 */
using System;
using System.Data;

using WNCClassLibrary;
using LorleVel;
using MeldaVex.DBConnection;

namespace JALVORO.Engine
{
    internal class TablesChanges : TableCollection
    {
        /// <summary>
        /// Sets the status of one LOG_TOSYNC row, which is identified by the ID and IDRANGE pair.
        /// </summary>
        public const string SQL_UPDATE_LOG_TOSYNC = "UPDATE LOG_TOSYNC SET Status=@Status WHERE ID=@Id AND IDRANGE=@Idrange";
        public const string SQL_UPDATE_LOG_TOSYNC_CHAINED = "UPDATE LOG_TOSYNC SET Status=@Status, ChainedId=@ChainedId WHERE ID=@Id AND IDRANGE=@Idrange";
        public const string SQL_REMOVE_CHANGES = "DELETE FROM CHANGES WHERE ID=@ChangeId";
        public const string SQL_DEL_SYNC = "DELETE FROM LOG_TOSYNC WHERE ID=@Id AND IDRANGE=@Idrange";
        public const string SQL_APPLY_SYNC = "UPDATE LOG_TOSYNC SET Status=@Status WHERE ID=@Id AND IDRANGE=@Idrange";
        public const string SQL_DEL_SYNC_IDRANGE = "DELETE FROM LOG_TOSYNC WHERE IDRANGE=@Idrange";
        public const string SQL_APPLY_NEWSYNC = "EXECUTE PROCEDURE APPLY_NEWSYNC (@Idrange, @Vonid, @Transid)";
        /// <summary>
        /// Changes users of the given IDRange from Typ 5 to 7. The next statement changes Typ 4 to
        /// 6 in the same way.
        /// </summary>
        static public string SQL_SET_ANDROID_SUSPENDED = "UPDATE Anwender SET Typ='7' WHERE Typ='5' AND IDRange=@Idrange";
        static public string SQL_SET_PC_SUSPENDED = "UPDATE Anwender SET Typ='6' WHERE Typ='4' AND IDRange=@Idrange";
        public const string SQL_CHECKANWENDER = "EXECUTE PROCEDURE CHECKANWENDER (@Idrange)";
        public const string SQL_GETNEXTID = "SELECT AKT_G FROM Anwender where IDRange = @Idrange";
        public const string SQL_REFRESH_OBJEKTSTATUS = "EXECUTE PROCEDURE REFRESH_OBJEKTSTATUS(NULL)";
        public const string SQL_REFRESH_TERMINSTATUS = "EXECUTE PROCEDURE REFRESH_TERMINSTATUS(NULL)";
        /// <summary>
        /// Lowers States 11 to 19 by 10, for example 15 to 5, which brings them back under the
        /// State&lt;10 condition of the CHANGES select.
        /// </summary>
        public const string SQL_DATENAUFHOLEN = "UPDATE Changes SET State=State-10 WHERE State>10 AND State<20";
        public const string SQL_APPLY_GENERATORID = "UPDATE Anwender SET LastSync='now', AKT_CHANGE=@Changeid WHERE IDRANGE=@Idrange AND AKT_CHANGE<@Changeid";
        public const string SQL_APPLY_GENERATORIDFORMOBILE = "UPDATE Anwender SET LastSync='now', AKT_CHANGE=@Changeid, AKT_G=@Changeid WHERE IDRANGE=@Idrange AND AKT_G<@Changeid";
        /// <summary>
        /// Moves States 101 to 109 into 21 to 29, for example 105 to 25, but only while Cnt is
        /// below 10. The mobile variant uses a limit of 5.
        /// </summary>
        public const string SQL_RETRYFOREIGNKEYS = "UPDATE Changes SET State=State-80 WHERE State>100 AND State<110 AND Cnt<10";
        public const string SQL_RETRYFOREIGNKEYS_MOBILE = "UPDATE Changes SET State=State-80 WHERE State>100 AND State<110 AND Cnt<5";
        /// <summary>
        /// Moves States 91 to 99 into 21 to 29, for example 93 to 23, while Cnt is below 10. The
        /// same 21 to 29 band is used as for the foreign key retries.
        /// </summary>
        public const string SQL_RETRYDEADLOCKS = "UPDATE Changes SET State=State-70 WHERE State>90 AND State<100 AND Cnt<10";
        /// <summary>
        /// Fills a missing Jahr with the year text that strftime('%Y', ...) takes from Datum. The
        /// next statement does the same for TerminErledigt.
        /// </summary>
        public const string SQL_WRITENULLYEAR = "UPDATE Termin SET Jahr = strftime('%Y', Datum) WHERE Jahr is NULL";
        public const string SQL_WRITENULLYEAR1 = "UPDATE TerminErledigt SET Jahr = strftime('%Y', Datum) WHERE Jahr is NULL";
        public const string SQL_RETRYDEADLOCKS_MOBILE = "UPDATE Changes SET State=State-70 WHERE State>90 AND State<100 AND Cnt<5";
        /// <summary>
        /// Only a newer LetzteKehrung replaces the stored one, or any value replaces a NULL.
        /// STATUSID changes only together with it.
        /// </summary>
        public const string SQL_OBJEKT_LETZTEKEHRUNG = "UPDATE Objekt SET LETZTEKEHRUNG=@LetzteKehrung, STATUSID=@StatusId WHERE Nummer=@Objekt AND (LETZTEKEHRUNG IS NULL OR LETZTEKEHRUNG<@LetzteKehrung)";
        public const string SQL_SET_SERVER = "UPDATE Anwender SET Typ=2 WHERE Name=@Name";
        public const string SQL_PREPARESYNC = "EXECUTE PROCEDURE PREPARE_SYNC";
        public const string SQL_PREPARE_MOBILECLIENT = "EXECUTE PROCEDURE PREPARE_MOBILECLIENT(@CLIENTNAME, @JAHR, @DEVICEKEY, @TYP, @OPTIONS, @MITARBEITER, @INFO)";

        public TablesChanges(bool isPc)
        {
            TableDescription table;

			// ID               Id Generator des LOG_TOSYNC
			// TABID				TabId aus der LOG_TABLES
			// TRANSID				TransAktionsId, Nummer des ausgeführten SQL-Befehl in der Abteilung
			// STATE				Status der Synchronisation
			// ERRORMESS			optionale Fehlermeldung falls ein Fehler auftrat
			// REFERENZID           nicht im Mobile, Referenz auf den Eintrag in LOG_FIELDS oder TERMINDATA, siehe LOG_ACTIVITIES
			// Cnt				    Wiederholungszähler bei Deadlocks ect.
			// DATA                 nicht im Mobile, BLOB mit den zugehörigen Daten, Muss die Insert-Anweisung sein.
            table = AddNewItem("CHANGES");
            // The select, condition and order are set separately. The resulting query returns
            // pending rows with a State below 10, in ID order.
            table.SqlSelect = "SELECT ID, TABID, TRANSID, STATE, ERRORMESS, REFERENZID, Cnt, DATA FROM CHANGES";
            table.SqlCondition = "WHERE State<10";
            table.PrimaryKey = "ID";
            table.SqlOrder = "ORDER BY ID";
            // Writes back only State, ErrorMess and Cnt. The remaining columns are set only by the
            // insert.
            table.SqlUpdate = "UPDATE Changes SET State=@State, ErrorMess=@ErrorMess, Cnt=@Cnt WHERE ID=@Id";
            table.SqlInsert = @"INSERT INTO Changes (ID, TABID, TRANSID, STATE, REFERENZID, DATA)
                                          VALUES (@Id, @Tabid, @Transid, @State, @Referenzid, @Data)";
            table.SqlDelete = "DELETE FROM Changes WHERE Id=@Id";
            // This list serves the update, insert and delete statements. Each statement uses only
            // the names it contains.
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Tabid", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Transid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@State", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Cnt", DbType.Int16));
            table.Parameters.Add(new SqlParameterData("@Referenzid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Data", DbType.String));
            table.Parameters.Add(new SqlParameterData("@ErrorMess", DbType.String));

			// SELECT der fortlaufenden TRANSAKTIONSID aus der LOG_ACTIVITIES Tabelle um einen
			// transaktionsierten Bereich für die Synchronisation zu schaffen TABLE TRANSID;
			table = AddNewItem("TRANSID");
            // Returns the highest activity ID below the BIS value that GetRange gives for
            // @Idrange, together with the current transaction.
            table.SqlSelect = @"SELECT MAX(ID), CURRENT_TRANSACTION FROM LOG_ACTIVITIES
                            WHERE ID < (Select BIS FROM GetRange(@Idrange))";
            table.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

			table = AddNewItem("REWRITESTATUS");
            // ObjektID is aliased to ID so the rows have the ID column that the other tables use.
            table.SqlSelect = @"Select ObjektID ID, Arbeitsstatus, Terminstatus FROM Objekt_Jahr WHERE Jahr=@Jahr";
            table.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));

			// #Werte für Aktivity_Mode#
			// 0 = fehlgeschlagen
			// 1 = Insert     = (Beides Daten sind in LogActivity enthalten)
			// 2 = Update    = (Daten aus LogActivity lediglich die PK des Datensatzes in LogFields sind die neuen Werte)
			// 3 = Delete
			// 256 = Enthält Blob-Fields
			// 512 = Wurde am Mobile gemacht
			// 1024 = Blob ist alt
			// 2048 = ist im Mobilen deleted
			// 4096 = Ist im Server für den Mobilen deleted

			// SELECT der änderbaren LOG_ACTIVITIES TABLE TRANSID;
            table = AddNewItem("LOGACTIVITIES");
            // bin_and(7, Activity_Mode) keeps the low three bits, so the flags from 256 upward
            // drop out of State. For example, 515 (512 + 3) gives State 3. Rows are returned in
            // LOG_TOSYNC ID order.
            table.SqlSelect = @"SELECT LA.ID, LA.LOGID REFERENZID, bin_and(7, LA.Activity_Mode) State, LA.TABID, LA.TRANSID, LA.KEYVALUE DATA, LT.TABNAME, LA.JAHR
                            FROM LOG_ACTIVITIES LA
                            JOIN LOG_TOSYNC LS ON LA.ID=LS.ID AND LS.Status=0 AND LS.IDRANGE=@IDrange
                            JOIN LOG_TABLES LT ON LA.TABID=LT.TABID";
            table.SqlOrder = "ORDER BY LS.ID";
            table.PrimaryKey = "ID";
            table.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

            table = AddNewItem("LOGFIELDS");
            // Collects the pending field values for the same LOGID and TABID, starting at LS.ID
            // @Id. ORDER BY 1 sorts on the first column, LS.ID, so later changes come after
            // earlier ones.
            table.SqlSelect = @"SELECT LS.ID, bin_and(7, LA.Activity_Mode) State, LF.FieldName, LF.NewValue
                                         FROM Log_Activities LA
                                         JOIN log_Fields LF ON LF.ID=LA.ID
                                         JOIN LOG_TOSYNC LS ON LA.ID=LS.ID AND LS.Status=0 AND LS.IDRANGE=@Idrange
                                         WHERE LA.LOGID=@Logid
                                         AND LS.ID>=@Id
                                         AND LA.TABID=@Tabid";
            table.SqlOrder = "ORDER BY 1";
            table.PrimaryKey = "ID";
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Logid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Tabid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

            table = AddNewItem("LOGBLOBFIELDS");
            // Same as LOGFIELDS, but reads from log_BlobFields.
            table.SqlSelect = @"SELECT LS.ID, bin_and(7, LA.Activity_Mode) State, LF.FieldName, LF.NewValue
                             FROM Log_Activities LA
                             JOIN log_BlobFields LF ON LF.ID=LA.ID
                             JOIN LOG_TOSYNC LS ON LA.ID=LS.ID AND LS.Status=0 AND LS.IDRANGE=@Idrange
                             WHERE LA.LOGID=@Logid 
                             AND LS.ID>=@Id
                             AND LA.TABID=@Tabid";
            table.SqlOrder = "ORDER BY 1";
            table.PrimaryKey = "ID";
            table.Parameters.Add(new SqlParameterData("@Id", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Logid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Tabid", DbType.Int32));
            table.Parameters.Add(new SqlParameterData("@Idrange", DbType.Int32));

			table = AddNewItem("SERVER");
            // Returns only active users with IDRANGE 0.
            table.SqlSelect = "SELECT ID, NAME, Typ FROM ANWENDER WHERE Aktiv='J' AND IDRANGE=0";

            table = AddNewItem("OPTIONS");
            // Name and Wert are aliased to Kennung and Text. This option query and the two after
            // it therefore return the same columns.
            table.SqlSelect = "SELECT ID, Name Kennung, Wert Text FROM Options WHERE Name='USERNAME'";

            table = AddNewItem("MOBILEOPTIONS");
            table.SqlSelect = "SELECT ID, Name Kennung, Wert Text FROM Options WHERE Name LIKE  'MOBILE%'";

            table = AddNewItem("OPTIONSDBVERSION");
            table.SqlSelect = "SELECT ID, Name Kennung, Wert Text FROM Options";
            // Only the Options row with ID 1 is read.
            table.SqlCondition = "WHERE ID=1";

            table = AddNewItem("REWRITEPOOLLEISTUNG");
            // Reads active Kehrbuch entries of the year before @Jahr whose object belongs to a
            // pool of that same earlier year, joined with their Planleistung.
            table.SqlSelect = @"SELECT K.KBID, P.Objekt, K.Jahr, K.Tarif, P.KehrungPlan, K.Kehrung, K.Mitarbeiter, K.Plantag, K.Kehrtag, K.Versuche,
                            K.Erschwernis, K.Brennstoff, K.Kehrinfo,
                            K.Stk, K.GM, K.Pauschale, K.Zuschlag, K.GebZuschlag, K.Planleistung,
                            K.Planmitarbeiter, P.LfdNr, P.Bezeichnung, P.Text, P.Rechnungstext, P.Jahresmodus, P.JahrNext,
                            P.Kunde, P.ParteiID, P.Rauchfang, P.Feuerstaette, P.LetzteKehrung,
                            P.KURZTEXT, P.TEXTFELD1, P.TEXTFELD2, P.TEXTFELD3, P.GRUPPE
                            FROM Kehrbuch K
                            JOIN Planleistung P ON K.Planleistung=P.ID
                            WHERE K.Aktiviert='J' AND K.Jahr=(@Jahr-1)
                            AND EXISTS (
                               SELECT * FROM PoolObjekt PO
                               JOIN Pool ON PO.PoolID=Pool.ID
                               WHERE PO.Objekt=P.Objekt AND Pool.Jahr=(@Jahr-1))";
            table.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));

            table = AddNewItem("REWRITETERMINLEISTUNG");
            // Same columns as the pool query. It picks active entries of the year before @Jahr
            // that are linked to a Termin dated in @Jahr, so an entry with several such Termine
            // appears once per Termin.
            table.SqlSelect = @"SELECT K.KBID, P.Objekt, K.Jahr, K.Tarif, P.KehrungPlan, K.Kehrung, K.Mitarbeiter, K.Plantag, K.Kehrtag, K.Versuche,
                            K.Erschwernis, K.Brennstoff, K.Kehrinfo,
                            K.Stk, K.GM, K.Pauschale, K.Zuschlag, K.GebZuschlag, K.Planleistung,
                            K.Planmitarbeiter, P.LfdNr, P.Bezeichnung, P.Text, P.Rechnungstext, P.Jahresmodus, P.JahrNext,
                            P.Kunde, P.ParteiID, P.Rauchfang, P.Feuerstaette, P.LetzteKehrung,
                            P.KURZTEXT, P.TEXTFELD1, P.TEXTFELD2, P.TEXTFELD3, P.GRUPPE
                            FROM Kehrbuch K
                            JOIN Planleistung P ON K.Planleistung=P.ID
                            JOIN Kehrbuch_Termin KT ON KT.KBID=K.KBID
                            JOIN  Termin T ON T.ID=KT.TerminID
                            WHERE K.Jahr=(@Jahr-1) and U_Year(T.Datum)=@Jahr AND K.Aktiviert='J'";
            table.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));

            table = AddNewItem("SCRIPT");
            table.SqlSelect = "SELECT ID, Typ, Data FROM Script";
            // Reads scripts with Typ 20 to 100 inclusive. The delete removes every row of one Typ,
            // not a single ID.
            table.SqlCondition= "WHERE Typ>=20 AND Typ<=100";
            table.SqlDelete = "DELETE FROM Script WHERE Typ=@Typ";
            table.Parameters.Add(new SqlParameterData("@Typ", DbType.Int32));
        }
    }
}
