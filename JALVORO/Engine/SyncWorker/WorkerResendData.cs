/*
 * Re-queues stored records for sending to the server by inserting them again as change entries. A
 * command string is split on semicolons, and its first field picks one of three queries:
 * TERMINERLEDIGT rows with Termintyp 1, TERMINERLEDIGT rows with Termintyp above 1, or ANLAGE
 * rows, narrowed by the fields that follow. The matching rows are loaded inside one transaction.
 * Each record's details are loaded, and its data item is serialized to indented JSON and added as
 * a new CHANGES row tagged with table id 600, 601 or 602. All change rows of one run are posted
 * together at the end, on the same transaction that was used for loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using QuaneNo;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Records.DataRecords;
using QuaneNo.Records.EntityEnhanced;
using MeldaVex;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine.Tables;
using Newtonsoft.Json;

namespace JALVORO.Engine.SyncWorker
{
    /// <summary>
    ///     Trägt die Datensätze erneut in die Änderungstabelle ein, damit sie zum Server gesendet werden.
    /// </summary>
    public class WorkerResendData : CtrlBaseModul
    {
        protected DbController Controller => Ctrl as DbController;
        protected IDevInfo DevInfo => Controller?.DevInfo;
        protected IDbConnectionModul DbConn => Controller?.DbConnection;

        /// <summary>
        /// Source of the ANLAGE and TERMINERLEDIGT descriptions; the Load methods set SqlCondition
        /// and parameter values directly on the descriptions it returns.
        /// </summary>
        private TableCollection tables = new TablesResendData();

        /// <summary>
        ///     Erstellt aus den gespeicherten Datensätzen Änderungseinträge, um sie erneut zum Server zu senden.
        /// </summary>
        /// <param name="commandString"></param>
        public WorkerResendData(ControllerBase cont, string commandString) : base(cont)
        {
            // All work happens during construction, so creating the object is what re-queues the
            // data.
            CreateJsonFile(commandString);
        }

        /// <summary>
        ///     Erstellt aus den gewählten Datensätzen Änderungseinträge mit den Daten als json.
        /// </summary>
        /// <param name="commandString">Entscheidet werches Antrag ausgeführt werden muss</param>
        private void CreateJsonFile(string commandString)
        {
            string[] sx = commandString.Split(';');
            if (!sx.Any())
                return;

            // The first field selects the query, ignoring case, and an unknown keyword does
            // nothing. Example: "Kehrung;Objekt;A12" calls LoadKehrung with istKehrung true and
            // filters on object A12.
            switch (sx[0].ToUpper())
            {
                case "KEHRUNG":
                    LoadKehrung(sx, true);
                    break;
                case "TERMINERLEDIGT":
                    LoadKehrung(sx, false);
                    break;
                case "ANLAGE":
                    LoadAnlage(sx);
                    break;
            }
        }

        // datasent;Anlage;object;bezeichnung
        private void LoadAnlage(string[] sx)
        {
            if (sx.Length < 2)
                return;
            var table = tables.GetTableDescription("ANLAGE");
            // Field 1 is the object, and a non-empty field 2 narrows the result to one
            // Bezeichnung. With four or more fields only the object filter is used, because the
            // check requires exactly three.
            if (sx.Length == 3 && !string.IsNullOrEmpty(sx[2]))
                table.SqlCondition = @"WHERE Objekt=@Objekt AND Bezeichnung=@Bezeichnung";
            else if (sx.Length >= 2)
                table.SqlCondition = @"WHERE Objekt=@Objekt";
            table.GetParameterByName("@Objekt").Value = sx[1];
            if (sx.Length == 3 && !string.IsNullOrEmpty(sx[2]))
                table.GetParameterByName("@Bezeichnung").Value = sx[2];

            FillAnlage(table);
        }

        /// <summary>
        ///     Befüllt RecordList<RecordAnlage> aus der Tabelle ANLAGE
        /// </summary>
        /// <param name="table">Die Tabelle</param>
        private void FillAnlage(TableDescription table)
        {
            var rl = new RecordList<RecordAnlage>(DbConn, table);
            // Connection and transaction are disposed when the block ends, so loading and posting
            // the change rows share one transaction.
            using (IDataConnection con = DbConn.OpenDataConnection())
            {
                using (IDataTransaction trans = con.GetDataTransaction(false))
                {
                    trans.Fill(table, rl);
                    // WriteChanges is skipped when nothing matched, so no CHANGES description is
                    // prepared for an empty result.
                    if (rl.Any())
                        WriteChanges(trans, rl);
                }
            }
        }

        // datasent;Kehrung;Datum;begindatum;enddatum
        // datasent;Kehrung;Objekt; object
        // datasent;TermineErledigt;Datum;begindatum;enddatum
        // datasent;TermineErledigt;Objekt; object
        private void LoadKehrung(string[] sx, bool istKehrung)
        {
            // Needs at least the keyword, the filter type and one value. Field 1 chooses between a
            // date range in fields 2 and 3 and an object in field 2.
            if (sx.Length < 3)
                return;
            // Kehrung selects only Termintyp 1, and TermineErledigt selects every Termintyp above
            // 1, both from the same table.
            string termintyp = istKehrung ? "Termintyp=1" : "Termintyp>1";
            var table = tables.GetTableDescription("TERMINERLEDIGT");
            // The comparison ignores case. If field 1 is neither Datum nor Objekt, the
            // description's SqlCondition is left as it was.
            if (sx[1].Equals("Datum", StringComparison.CurrentCultureIgnoreCase))
            {
                table.SqlCondition = "WHERE Datum>=@VonDatum AND Datum<=@BisDatum AND " + termintyp +
                                     " AND ID>=@VonId AND ID<@BisId";
                table.GetParameterByName("@VonDatum").Value = DateTime.Parse(sx[2]);
                // Adding 23 hours lets later rows on the end day match: an end date parsed as
                // midnight includes entries up to 23:00 of that day.
                table.GetParameterByName("@BisDatum").Value = DateTime.Parse(sx[3]).AddHours(23);
            }
            else if (sx[1].Equals("Objekt", StringComparison.CurrentCultureIgnoreCase))
            {
                table.SqlCondition = "WHERE Objekt=@Objekt AND " + termintyp + " AND ID>=@VonId AND ID<@BisId";
                table.GetParameterByName("@Objekt").Value = sx[2];
            }

            var an = DevInfo.DbLoader.DieserAnwender as EAnwender;
            if (an.Idrange != null)
            {
                // Restricts the query to the current user's ID block, with the upper bound
                // excluded by ID<@BisId. Idrange 3 gives VonId 300000000 and BisId 400000000. If
                // Idrange is null, the two parameters are not set here.
                var vonID = an.Idrange.Value * 100000000;
                var bisID = (an.Idrange.Value + 1) * 100000000;
                table.GetParameterByName("@VonId").Value = vonID;
                table.GetParameterByName("@BisId").Value = bisID;
            }

            if (istKehrung)
                FillKehrung(table);
            else
                FillUeberpruefung(table);
        }

        /// <summary>
        ///     Befüllt RecordList<RecordKehrung> aus der Tabelle TERMINERLEDIGT
        /// </summary>
        /// <param name="table">Die Tabelle</param>
        private void FillKehrung(TableDescription table)
        {
            var rl = new RecordList<RecordKehrung>(DbConn, table);
            using (IDataConnection con = DbConn.OpenDataConnection())
            {
                using (IDataTransaction trans = con.GetDataTransaction(false))
                {
                    // DoOnLoad is passed to Fill so that a missing year is filled in before the
                    // details are loaded in WriteChanges.
                    trans.Fill(table, rl, DoOnLoad);
                    if (rl.Any())
                        WriteChanges(trans, rl);
                }
            }
        }

        /// <summary>
        ///     Befüllt RecordList<RecordUeberpruefung> aus der Tabelle TERMINERLEDIGT
        /// </summary>
        /// <param name="table">Die Tabelle</param>
        private void FillUeberpruefung(TableDescription table)
        {
            var rl = new RecordList<RecordUeberpruefung>(DbConn, table);
            using (IDataConnection con = DbConn.OpenDataConnection())
            {
                using (IDataTransaction trans = con.GetDataTransaction(false))
                {
                    trans.Fill(table, rl, DoOnLoad);
                    if (rl.Any())
                        WriteChanges(trans, rl);
                }
            }
        }

        /// <summary>
        /// Load callback: a record without Jahr takes the year of the current user from the loader.
        /// </summary>
        private void DoOnLoad(ETerminerledigt ke)
        {
            var ete = ke;
            if (ete.Jahr == null)
                ete.Jahr = DevInfo.DbLoader.DieserAnwender.Jahr;
        }

        private void WriteChanges(IDataTransaction trans, IList<RecordKehrung> kehrungen)
        {
            // Entries from Kehrung records are tagged with table id 600, entries from
            // Ueberpruefung records with 601, and entries from Anlage records with 602.
            RecordList<RecordChange> rech = PrepareTable(trans, 600, out TableDescription table);
            foreach (var ke in kehrungen)
            {
                // Details are loaded into the record before serialization, so the JSON of Ditem
                // carries them.
                ke.GetData<DataTerminErledigt>().LoadDetails(ke);
                AddChangeRecord(trans, ke.Ditem, table, rech);
            }
            // All collected change rows are posted in one call after the loop, within the loading
            // transaction.
            rech.Post(trans, false);
        }

        private void WriteChanges(IDataTransaction trans, IList<RecordUeberpruefung> ueberpruefungen)
        {
            RecordList<RecordChange> rech = PrepareTable(trans, 601, out TableDescription table);
            foreach (var ue in ueberpruefungen)
            {
                ue.GetData<DataUeberpruefung>().LoadDetails(ue);
                AddChangeRecord(trans, ue.Ditem, table, rech);
            }
            rech.Post(trans, false);
        }

        private void WriteChanges(IDataTransaction trans, IList<RecordAnlage> anlagen)
        {
            RecordList<RecordChange> rech = PrepareTable(trans, 602, out TableDescription table);
            foreach (RecordAnlage an in anlagen)
            {
                an.GetData<DataAnlage>().LoadDetails(an);
                AddChangeRecord(trans, an.Ditem, table, rech);
            }
            rech.Post(trans, false);
        }

        /// <summary>
        /// Builds a fresh CHANGES description on every call, because its TableId is overwritten
        /// with the given id. Change logging is switched off for these inserts.
        /// </summary>
        private RecordList<RecordChange> PrepareTable(IDataTransaction trans, short tabid, out TableDescription table)
        {
            var tc = new TablesChanges(DevInfo.Config.IsPc);
            table = tc.GetTableDescription("CHANGES");
            table.TableId = tabid;
            table.SuppressChangeLog = true;
            var rech = new RecordList<RecordChange>(trans, table);
            return rech;
        }

        private void AddChangeRecord(IDataTransaction trans, object dataItem, TableDescription table, RecordList<RecordChange> changes)
        {
            // Reference loops are skipped and null properties are left out, so cyclic object
            // graphs in the data item can still be serialized and the JSON holds only set values.
            var jsonSettings = new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            string csonstr = JsonConvert.SerializeObject(dataItem, Formatting.Indented, jsonSettings);
            // Each entry gets the next id from the same transaction and starts with State 8.
            // WriteMobileLogFiles later raises states below 10 by 10, so this one becomes 18.
            var ch = new RecordChange
            {
                Id = DevInfo.DbLoader.GetNextId(trans),
                Table = table,
                UpdateState = RecordBase.UpdateStates.Insert,
                State = 8,
                Tabid = table.TableId,
                Transid = trans.TransId,
                Referenzid = 0,
                Data = csonstr
            };
            // The entry is only added to the list here; nothing reaches the database until Post in
            // WriteChanges.
            changes.Add(ch);
        }
    }
}
