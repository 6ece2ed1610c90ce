/*
 * Loads and edits the appointments (Termine), recurring tasks (Aufgaben) and completion records
 * (Erledigt) of the current master record, and writes them back through database transactions.
 * Fill reads Termine and Aufgaben together, and FillSonderarbeiten then builds a merged list of
 * the open items from them. SetEditRecord, CreateNewRecord or SetChainedRecord choose a single
 * edit record and store its previous Periode and Fixtermin values. SaveRecord compares the record
 * against those stored values to decide which Termin and Aufgabe rows to add or delete before
 * posting. ErledigungEintragen and its helpers record completions by building a
 * RecordTerminErledigt and updating the linked task or appointment rows within the caller's
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;
using System.Linq;

namespace AlvaDor.Engine
{
    public class DataDetailEvidenz : DataDetailTable, IDetailChained<IRecTermin>, IDetail<IRecTermin>, IDetailEdit<IRecTermin>
    {
        /// <summary>
        /// Task rows loaded by Fill for the current master record. The ItemAdded handler stamps
        /// each added task with the master's keys and a new Id.
        /// </summary>
        private readonly RecordList<RecordAufgabe> aufgaben;
        private readonly RecordList<RecordTerminErledigt> erledigt;
        /// <summary>
        /// Merged list of open appointments and unlinked tasks that FillSonderarbeiten rebuilds
        /// after every load, save and delete.
        /// </summary>
        private readonly RecordList<IRecTermin> sonderarbeiten;
        private readonly TableCollection tableDefinition;

        public enum TypAuswahl { Aufgaben = 0, Termine, Erledigt, Default = Aufgaben }
        private readonly RecordList<RecordTermin> termine;

        private readonly RecordList<RecordTermintyp> termintypen;
        /// <summary>
        /// Default type for new records, changed by GetEditRecord, SetFeuerRecord and
        /// SetChainedRecord. Its start value 5 gives the default name "Evidenz" in
        /// GetDefaultBezeichnung.
        /// </summary>
        private short? aktTerminTyp = 5;
        /// <summary>
        /// Static, so every instance shares it and Post calls from SaveRecord and DeleteRecord are
        /// serialised across all instances.
        /// </summary>
        private static readonly object ThisLock = new object();
        private IRecTermin editRecord;
        private bool erledigtLoaded;
        /// <summary>
        /// Built once on first use and kept afterwards; ReloadTables does not clear it.
        /// </summary>
        private List<short?> messTermintypen;
        /// <summary>
        /// Fixtermin of the edit record when it was selected. SaveRecord compares against it to
        /// notice when an existing record becomes a fixed appointment.
        /// </summary>
        private bool oldFixtermin = false;
        /// <summary>
        /// Periode of the edit record when it was selected. SaveRecord uses it to tell whether a
        /// period was newly switched on.
        /// </summary>
        private short? oldPeriode;
        private TypAuswahl teAuswahl;
        private RecordTerminErledigt durchfuehrung;

        private bool termintypenLoaded;

        /// <summary>
        /// The three loaded lists have ItemAdded handlers, so adding a record to Termine or
        /// Aufgaben also gives it keys and an Id. Setting TeAuswahl here already raises a
        /// data-change event.
        /// </summary>
        public DataDetailEvidenz(DbController contr)
            : base(contr)
        {
            tableDefinition = new TablesEvidenzen(DevInfo.DbLoader.DbVersion);
            PostLog.Name = "Termine";
            termine = new RecordList<RecordTermin>();
            termine.ItemAdded += DoOnEvidenzAdded;
            termine.PostChanges += DoOnPostChanges;
            termine.GetExternalObject += DoOnGetExternalObject;

            aufgaben = new RecordList<RecordAufgabe>();
            aufgaben.ItemAdded += DoOnAufgabeAdded;
            aufgaben.PostChanges += DoOnPostChanges;
            aufgaben.GetExternalObject += DoOnGetExternalObject;

            sonderarbeiten = new RecordList<IRecTermin>();
            TeAuswahl = TypAuswahl.Aufgaben;

            erledigt = new RecordList<RecordTerminErledigt>();
            termintypen = new RecordList<RecordTermintyp>();
        }

        /// <summary>
        /// Explicit interface event that routes subscribers to the base class event, so
        /// InvokeDataChange reaches them.
        /// </summary>
        event DataChangeEventHandler IDetail<IRecTermin>.OnDataChange
        {
            add { base.OnDataChange += value; }
            remove { base.OnDataChange -= value; }
        }

        /// <summary>
        /// Current completion record, set by GetDurchfuehrung and MesskontrolleAnlegen and cleared
        /// by PrepareKey and Fill.
        /// </summary>
        public RecordTerminErledigt Durchfuehrung { get { return durchfuehrung; } }

        public RecordList<RecordTermintyp> Termintypen
        {
            get
            {
                // Lazy load. The flag stays set until ReloadTables clears it, so the types table
                // is read once per reload cycle.
                if (!termintypenLoaded)
                {
                    termintypen.Clear();

                    var def = tableDefinition.GetTableDescription("TERMINTYPEN");
                    DbConn.QuickFill(def, termintypen);
                    termintypenLoaded = true;
                }
                return termintypen;
            }
        }

        public List<short?> MessTermintypen
        {
            get
            {
                return GetMessTermintypen();
            }
        }

        /// <summary>
        /// Returns a new list copy of the collection chosen by TeAuswahl. Reading it may therefore
        /// trigger Fill or FillErledigt.
        /// </summary>
        public IList<IRecTermin> TerminAuswahl
        {
            get
            {
                IEnumerable<IRecTermin> rec = null;
                if (TeAuswahl == TypAuswahl.Aufgaben)
                    rec = Aufgaben;

                if (TeAuswahl == TypAuswahl.Termine)
                    rec = Termine;

                if (TeAuswahl == TypAuswahl.Erledigt)
                    rec = Erledigt;

                // ToList yields a snapshot, so adding to or removing from the result does not
                // change the underlying RecordList.
                return rec?.ToList();
            }
        }

        public RecordList<RecordAufgabe> Aufgaben
        {
            get
            {
                // Aufgaben and Termine share the ListLoaded flag, because a single Fill loads both
                // of them.
                if (!ListLoaded)
                    Fill();
                return aufgaben;
            }
        }

        public RecordList<RecordTermin> Termine
        {
            get
            {
                if (!ListLoaded)
                    Fill();
                return termine;
            }
        }

        public RecordList<RecordTerminErledigt> Erledigt
        {
            get
            {
                if (!erledigtLoaded)
                    FillErledigt();
                return erledigt;
            }
        }

        /// <summary>
        /// Appointments whose type is not 1 and whose Datum falls inside the window chosen by the
        /// FaelligkeitstypSonderarbeiten setting (see IsInSpecifiedTimeSpan).
        /// </summary>
        public IList Evidenzen
        {
            get
            {
                var typS = DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten;

                var q = Termine.Where(record =>
                {
                    return (record.Termintyp != 1) && IsInSpecifiedTimeSpan(typS, record.Datum);
                });

                return q.ToList();
            }
        }

        public TypAuswahl TeAuswahl
        {
            get { return teAuswahl; }
            // Raises DCID_TERMINAUSWAHL_CHANGED on every assignment, even when the value stays the
            // same.
            set
            {
                teAuswahl = value;
                InvokeDataChange(UnitTypeDefs.DCID_TERMINAUSWAHL_CHANGED, teAuswahl);
            }
        }

        public override string GetTableName()
        {
            return "Aufgaben / Termine";
        }

        public IList<IRecTermin> GetDetailList()
        {
            return Sonderarbeiten;
        }

        /// <summary>
        /// A new master key invalidates the edit record, its stored completion and the Erledigt
        /// list. Termine and Aufgaben are reloaded through the base class ListLoaded handling.
        /// </summary>
        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            editRecord = null;
            durchfuehrung = null;
            erledigtLoaded = false;
        }

        private List<short?> GetMessTermintypen()
        {
            if (messTermintypen == null)
            {
                messTermintypen = new List<short?>();
                // Keeps the types whose Options value has bit 0x02 set. For example, Options 3
                // (binary 11) qualifies and Options 4 (binary 100) does not.
                var typen = Termintypen.Where(tTyp => (tTyp.Options & 0x02) == 0x02).Select(tTyp => tTyp.Id);
                foreach (var id in typen)
                    messTermintypen.Add((short?)id);
            }

            return messTermintypen;
        }

        protected override void ReloadTables()
        {
            base.ReloadTables();
            // Forces the Termintypen property to query the types table again on its next read.
            termintypenLoaded = false;
        }

        private void DoOnEvidenzAdded(object sender, GenericItemEventArgs<RecordTermin> e)
        {
            // Runs first so that the Id is assigned before the table description and month are
            // stamped.
            InternalDoEvidenzAdded(e.Item);
            if (e.Item.Datum.HasValue)
                e.Item.Monat = (short)e.Item.Datum.Value.Month;
            e.Item.Table = tableDefinition.GetTableDescription("TERMINE");
            // Falls back to the current calendar year when the master record has no year.
            e.Item.Jahr = MasterRecord.Jahr ?? (short)DateTime.Today.Year;
        }

        private void DoOnAufgabeAdded(object sender, GenericItemEventArgs<RecordAufgabe> e)
        {
            InternalDoEvidenzAdded(e.Item);
            e.Item.Table = tableDefinition.GetTableDescription("AUFGABEN");
            // A task refers to itself through Aufgabenid, so FillSonderarbeiten matches it as its
            // own chain head.
            e.Item.Aufgabenid = e.Item.Id;
        }

        private void InternalDoEvidenzAdded(IRecTermin item)
        {
            // Every added record takes the master's Objekt. Parteiid is taken from the master only
            // when the record has none.
            item.Objekt = MasterRecord.Objekt;
            if (item.Parteiid == null)
                item.Parteiid = MasterRecord.Parteiid;
            item.UpdateState = RecordBase.UpdateStates.NeedsInsert;
            // Both null and 0 count as having no Id, so in either case a fresh one is drawn from
            // GetNextId.
            if (item.Id == null || item.Id == 0)
                item.Id = GetNextId();

            // Reads the termintypen field directly rather than the lazy property. Type text and
            // form are therefore filled only if Termintypen was loaded earlier.
            var typ = termintypen.FirstOrDefault(p => p.Id == item.Termintyp);
            if (typ != null)
            {
                item.TextTermintyp = typ.Kategorie;
                item.Formular = typ.Formular;
                if (string.IsNullOrEmpty(item.Bezeichnung))
                    item.Bezeichnung = typ.Kategorie;
                // A type-1 record whose name is just the category text has its name cleared. This
                // also undoes the default name assigned one line above.
                if (item.Termintyp == 1 && item.Bezeichnung == typ.Kategorie)
                    item.Bezeichnung = null;
            }
        }

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            InvokeGetExternalObject(sender, e);
        }

        /// <summary>
        /// Reports whether any due task (type not 1, inside the configured window) exists.
        /// Qualifier 3 asks for measurement-type tasks and any other qualifier asks for all other
        /// tasks. When no types have the 0x02 flag, type 3 alone counts as the measurement type.
        /// </summary>
        public bool ContainsRelevantRecord(int? qualifier)
        {
            try
            {
                var typS = DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten;

                if (MessTermintypen.Count == 0)
                {
                    if (qualifier == 3)
                    {
                        var q = Aufgaben.Where(record =>
                        {
                            return ((record.Termintyp != 1) && IsInSpecifiedTimeSpan(typS, record.Faelligbis) && (record.Termintyp == 3));
                        });
                        return q.Any();
                    }
                    else
                    {
                        var q = Aufgaben.Where(record =>
                        {
                            return ((record.Termintyp != 1) && IsInSpecifiedTimeSpan(typS, record.Faelligbis) && (record.Termintyp != 3));
                        });
                        return q.Any();
                    }
                }
                else
                {
                    if (qualifier == 3)
                    {
                        var q = Aufgaben.Where(record =>
                        {
                            return ((record.Termintyp != 1) && IsInSpecifiedTimeSpan(typS, record.Faelligbis) && MessTermintypen.Contains(record.Termintyp));
                        });
                        return q.Any();
                    }
                    else
                    {
                        var q = Aufgaben.Where(record =>
                        {
                            return ((record.Termintyp != 1) && IsInSpecifiedTimeSpan(typS, record.Faelligbis) && (!MessTermintypen.Contains(record.Termintyp)));
                        });
                        return q.Any();
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns the type of the first due task, in list order, whose type is neither 1 nor 3.
        /// Returns null when there is none.
        /// </summary>
        public short? GetEvidenzStatus()
        {
            var typS = DevInfo.Config.AndroidSettings.FaelligkeitstypSonderarbeiten;

            var record = Aufgaben.FirstOrDefault(p => ((p.Termintyp != 1) && (IsInSpecifiedTimeSpan(typS, p.Faelligbis) && p.Termintyp != 3)));
            if (record != null)
                return record.Termintyp;
            return null;
        }

        /// <summary>
        /// Stamps every carried-out appointment that has no completion link with terminId and posts
        /// each one in the given transaction. It stops and returns false at the first update that
        /// fails. It reads the termine field directly, so it does not trigger Fill.
        /// </summary>
        public bool ErledigteEvidenzenEintragen(IDataTransaction trans, int? terminId, int? objektId)
        {
            // The filter drops an appointment whose own Id equals objektId.
            var q = termine.Where(recordEvidenz => recordEvidenz.Durchgefuehrt && recordEvidenz.Erledigtid == null && recordEvidenz.Id != objektId);

            foreach (var t in q)
            {
                t.Erledigtid = terminId;
                bool ok = trans.PostUpdates(t.Table, t);
                if (!ok)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the date of the first type-1 appointment, in list order, whose month is later
        /// than the given month. The result is formatted as day.month.year, and an empty string is
        /// returned when there is no match or the match has no date. For example, with monat 6, an
        /// appointment in month 7 qualifies and one in month 6 does not.
        /// </summary>
        public string GetNaechsteKehrung(short monat)
        {
            var item = Termine.FirstOrDefault(p => (p.Monat > monat) && (p.Termintyp == 1));
            if (item != null)
            {
                if (item.Datum.HasValue)
                    return item.Datum.Value.ToString("dd.MM.yyyy");
            }

            return "";
        }

        /// <summary>
        /// Type 0 accepts any date in the current year or earlier and rejects a missing date. All
        /// other types accept a missing date and compare against now plus an offset: 180 days for
        /// type 1, 90 for type 2, 60 for type 3, and 1 day for any other value. For example, with
        /// type 2, a date 100 days ahead fails and one 80 days ahead passes.
        /// </summary>
        private bool IsInSpecifiedTimeSpan(int sonderarbeitstyp, DateTime? date)
        {
            if (sonderarbeitstyp == 0)
            {
                if (date == null)
                    return false;
                return date.Value.Year <= DateTime.Now.Year;
            }
            if (date == null)
                return true;
            if (sonderarbeitstyp == 1)
            {
                return date.Value <= DateTime.Now.AddDays(180);
            }
            if (sonderarbeitstyp == 2)
            {
                return date.Value <= DateTime.Now.AddDays(90);
            }
            if (sonderarbeitstyp == 3)
            {
                return date.Value <= DateTime.Now.AddDays(60);
            }

            return date.Value <= DateTime.Now.AddDays(1);
        }

        protected override IList GetRecordList()
        {
            if (!ListLoaded)
                Fill();
            return termine;
        }

        /// <summary>
        /// Both lists are read in one transaction and cleared first, so a reload replaces their
        /// contents rather than appending. The cached completion and the Erledigt flag are reset as
        /// well.
        /// </summary>
        protected override void Fill()
        {
            base.Fill();
            // Without a master record, the lists keep their previous contents and the merged list
            // is not rebuilt.
            if (MasterRecord == null)
                return;
            using (IDataConnection conn = DbConn.OpenDataConnection())
            {
                using (IDataTransaction trans = conn.GetDataTransaction(false))
                {
                    durchfuehrung = null;
                    erledigtLoaded = false;
                    termine.Clear();
                    var def = tableDefinition.GetTableDescription("TERMINE");
                    // The party filter is appended only when the master has a party, so the
                    // @Parteiid parameter is set only in that case.
                    if (MasterRecord.Parteiid != null)
                    {
                        def.SqlCondition += " AND T.ParteiID=@Parteiid";
                        def.GetParameterByName("@Parteiid").Value = MasterRecord.Parteiid;
                    }
                    def.GetParameterByName("@Objekt").Value = MasterRecord.Objekt;
                    // The year parameter may be absent from the table description, so it is looked
                    // up and set only if it exists. Tasks get no year filter.
                    SqlParameterData par = def.GetParameterByName("@Jahr");
                    if (par != null)
                        par.Value = MasterRecord.Jahr;

                    trans.Fill(def, termine);

                    aufgaben.Clear();
                    def = tableDefinition.GetTableDescription("AUFGABEN");
                    if (MasterRecord.Parteiid != null)
                    {
                        def.SqlCondition += " AND T.ParteiID=@Parteiid";
                        def.GetParameterByName("@Parteiid").Value = MasterRecord.Parteiid;
                    }
                    def.GetParameterByName("@Objekt").Value = MasterRecord.Objekt;

                    trans.Fill(def, aufgaben);
                }
            }

            // Runs after the connection is closed and works only on the lists already in memory.
            FillSonderarbeiten();
        }

        /// <summary>
        /// First collects appointments that are neither carried out nor of type 1. It then adds
        /// each task that no collected entry references through Aufgabenid. A task that is already
        /// referenced is left out and has Fixtermin set instead. For example, appointment A with
        /// Aufgabenid 7 causes task 7 to be marked Fixtermin and omitted, while task 8 is added.
        /// </summary>
        private void FillSonderarbeiten()
        {
            sonderarbeiten.Clear();
            foreach (var evidenz in termine)
            {
                if (evidenz.Durchgefuehrt)
                    continue;
                if (evidenz.Termintyp == 1)
                    continue;
                sonderarbeiten.Add(evidenz);
            }
            foreach (var aufgabe in aufgaben)
            {
                // True when no collected entry points to this task. The variable name does not
                // reflect that it holds an All result.
                var firstOrDefault = sonderarbeiten.All(p => p.Aufgabenid != aufgabe.Id);
                if (firstOrDefault)
                    sonderarbeiten.Add(aufgabe);
                else
                    aufgabe.Fixtermin = true;
            }
        }

        private void FillErledigt()
        {
            // Runs the base fill before the separate completions query. The flag is set only once
            // the query has run, so with no master record the list stays empty and is retried on
            // the next read.
            base.Fill();
            erledigt.Clear();
            if (MasterRecord == null)
                return;

            var def = tableDefinition.GetTableDescription("TERMINERLEDIGT");
            if (MasterRecord.Parteiid != null)
            {
                def.SqlCondition += " AND T.ParteiID=@Parteiid";
                def.GetParameterByName("@Parteiid").Value = MasterRecord.Parteiid;
            }
            def.GetParameterByName("@Objekt").Value = MasterRecord.Objekt;
            DbConn.QuickFill(def, erledigt);
            erledigtLoaded = true;
        }

        /// <summary>
        /// Stores the previous Periode and Fixtermin so that SaveRecord can detect changes to them.
        /// A null record resets both to empty or false.
        /// </summary>
        public void SetEditRecord(IRecTermin rec)
        {
            editRecord = rec;
            oldPeriode = rec?.Periode;
            oldFixtermin = rec != null ? rec.Fixtermin : false;
        }

        public void SetFeuerRecord(RecordKessel rec)
        {
            // Selects the task whose Referenzid matches the boiler record's Id. Afterwards, new
            // records default to type 3.
            SetEditRecord(Aufgaben.FirstOrDefault(p => p.Referenzid == rec.Id));
            if (rec != null)
            {
                aktTerminTyp = 3;
            }
        }

        /// <summary>
        /// In Termine mode it creates a fixed RecordTermin, in Aufgaben mode a non-fixed
        /// RecordAufgabe, and in Erledigt mode it leaves the edit record unchanged. The Id stays
        /// unset here; it is assigned when SaveRecord adds the record to a list and the ItemAdded
        /// handler runs.
        /// </summary>
        public void CreateNewRecord(short? ttyp = null)
        {
            if (TeAuswahl == TypAuswahl.Termine)
                editRecord = new RecordTermin
                {
                    Datum = DateTime.Now.Date,
                    Objekt = MasterRecord.Objekt,
                    Parteiid = MasterRecord.Parteiid,
                    Fixtermin = true,
                    Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString(),
                    Termintyp = ttyp ?? aktTerminTyp,
                    Monat = (short)DateTime.Today.Month,
                    UpdateState = RecordBase.UpdateStates.NeedsInsert,
                    Table = tableDefinition.GetTableDescription("TERMINE"),
                    Bezeichnung = GetDefaultBezeichnung(ttyp ?? aktTerminTyp)
                };
            else if (TeAuswahl == TypAuswahl.Aufgaben)
                editRecord = new RecordAufgabe
                {
                    Datum = DateTime.Now.Date,
                    Objekt = MasterRecord.Objekt,
                    Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString(),
                    Fixtermin = false,
                    Parteiid = MasterRecord.Parteiid,
                    Termintyp = ttyp ?? aktTerminTyp,
                    Monat = (short)DateTime.Today.Month,
                    UpdateState = RecordBase.UpdateStates.NeedsInsert,
                    Table = tableDefinition.GetTableDescription("AUFGABEN"),
                    Bezeichnung = GetDefaultBezeichnung(ttyp ?? aktTerminTyp)
                };
            else
                return;

            // Stores the starting state of the new record, so that SaveRecord treats it as an
            // insert starting from these values.
            oldPeriode = editRecord?.Periode;
            oldFixtermin = editRecord?.Fixtermin ?? false;
        }

        /// <summary>
        /// Types 1 to 5, 100 and 101 have fixed names. Any other type uses the Kategorie of the
        /// matching Termintypen entry, or null when there is none.
        /// </summary>
        public string GetDefaultBezeichnung(short? typ)
        {
            if (typ != null)
            {
                switch ((short)typ)
                {
                    case 1:
                        return "Kehrtermin";

                    case 2:
                        return "Überprüfung";

                    case 3:
                        return "Messung";

                    case 4:
                        return "Feuerbeschau";

                    case 5:
                        return "Evidenz";

                    case 100:
                        return "Dichtheitsprüfung";

                    case 101:
                        return "Mängelerfassung";
                }
            }

            return Termintypen.FirstOrDefault(p => p.Id == typ)?.Kategorie;
        }

        public IRecTermin GetEditRecord()
        {
            // Reading the edit record also makes its type the default for later new records.
            if (editRecord != null)
                aktTerminTyp = editRecord.Termintyp;
            return editRecord;
        }

        /// <summary>
        /// A boiler record keeps its type-3 measurement task in line with its Intervall. No
        /// interval deletes the task, a changed interval updates Periode, and a missing task with a
        /// positive interval creates one due today. Aufgaben is then posted in the caller's
        /// transaction. A service record of type 2 or 3 marks the matching task as completed.
        /// </summary>
        public void SaveChainedRecord(IRecBase foreignRec, IDataTransaction transaction)
        {
            var feuer = foreignRec as RecordKessel;
            if (feuer != null)
            {
                SetFeuerRecord(feuer);
                var tasked = Aufgaben.FirstOrDefault(p => p.Referenzid == feuer.Id);
                // When Intervall is null or 0, the task is removed. Otherwise the Periode
                // comparison below decides what happens.
                if (tasked != null && (feuer.Intervall == null || feuer.Intervall == 0))
                    Aufgaben.Delete(tasked);
                else if (tasked != null && feuer.Intervall != tasked.Periode)
                {
                    tasked.Periode = feuer.Intervall;
                    SetEditRecord(tasked);
                }
                else if (tasked == null && feuer.Intervall > 0)
                {
                    var newAufgabe = new RecordAufgabe
                        {
                            Table = tableDefinition.GetTableDescription("AUFGABEN"),
                            Datum = DateTime.Now.Date,
                            Faelligbis = DateTime.Now.Date,
                            Referenz = feuer.Bezeichnung,
                            Bezeichnung = "Messung",
                            Periode = feuer.Intervall,
                            Parteiid = feuer.Parteiid,
                            Referenzid = feuer.Id,
                            Termintyp = 3
                        };
                    // Datum is added to ChangedRecords explicitly so that the insert writes it.
                    // The check avoids adding the entry twice.
                    if (!newAufgabe.ChangedRecords.Contains("Datum"))
                        newAufgabe.ChangedRecords.Add(new SqlParameterData("Datum", DbType.DateTime, newAufgabe.Datum));
                    Aufgaben.Add(newAufgabe);
                    SetEditRecord(newAufgabe);
                }

                Aufgaben.Post(transaction, false);
            }
            else
            {
                var leistung = foreignRec as RecordLeistung;
                if (leistung != null)
                {
                    // Only types 2 and 3 are handled. The task is matched by its Referenz text
                    // equal to the service's Feuerstaette and by the same type.
                    if (leistung.Termintyp >= 2 && leistung.Termintyp <= 3)
                    {
                        var aufg = Aufgaben.FirstOrDefault(p =>
                            p.Referenz != null && p.Referenz.Equals(leistung.Feuerstaette) &&
                            p.Termintyp == leistung.Termintyp);
                        if (aufg != null)
                        {
                            try
                            {
                                durchfuehrung = GetDurchfuehrung(aufg);
                                Durchfuehrung.Datum = DateTime.Now;
                                Durchfuehrung.Jahr = MasterRecord.Jahr ?? (short)DateTime.Today.Year;
                                Durchfuehrung.Statusid = UnitTypeDefs.BEARBSTATUS_OK;
                                Durchfuehrung.Aufgabenid = aufg.Id;
                                var ok = transaction.PostUpdates(Durchfuehrung.Table, Durchfuehrung);
                                // When the completion insert fails, the task is left unchanged so
                                // that it does not point to a completion that was not written.
                                if (!ok)
                                    return;
                                aufg.Erledigtid = Durchfuehrung.Id;
                                aufg.LetzteDurchfuehrung = Durchfuehrung.Datum;
                                aufg.Statusid = Durchfuehrung.Statusid;
                                // Clearing Faelligbis removes the task from the due checks in
                                // IsInSpecifiedTimeSpan callers, because for type 0 a missing date
                                // never counts as due.
                                aufg.Faelligbis = null;
                                transaction.PostUpdates(aufg.Table, aufg);
                            }
                            catch (Exception exception)
                            {
                                // Errors are passed to the controller instead of being rethrown,
                                // so the caller's transaction carries on.
                                Controller.HandleException(exception);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires an edit record chosen earlier. The values in rec are copied onto it, and the
        /// resulting Termin and Aufgabe rows depend on whether it is new and on how Periode and
        /// Fixtermin changed since it was selected.
        /// </summary>
        public int? SaveRecord(IRecTermin rec)
        {
            // An empty Mitarbeiter is stored as null rather than as an empty string.
            if (string.IsNullOrEmpty(rec.Mitarbeiter))
                rec.Mitarbeiter = null;

            editRecord.CopyFrom(rec);

            RecordAufgabe aufgabe = null;
            if (editRecord.UpdateState == RecordBase.UpdateStates.NeedsInsert)
            {
                // A new record creates a task when it is not fixed or has a positive period. For
                // example, a fixed appointment with Periode 12 yields both a task and a Termin
                // linked through Aufgabenid. A non-fixed record becomes the task itself.
                if ((!editRecord.Fixtermin) || (editRecord.Periode != null && editRecord.Periode > 0))
                {
                    aufgabe = new RecordAufgabe();
                    aufgabe.CopyFrom(editRecord);
                    aufgabe.Faelligbis = aufgabe.Datum;
                    aufgabe.NaechsterTermin = aufgabe.Datum;
                    Aufgaben.Add(aufgabe);
                    if (editRecord.Fixtermin)
                        editRecord.Aufgabenid = aufgabe.Id;
                    else
                        editRecord = aufgabe;
                }
                // A new fixed record is added to Termine directly when it is already a
                // RecordTermin, and as a copy otherwise.
                if (editRecord.Fixtermin)
                    if (editRecord is RecordTermin)
                        Termine.Add(editRecord);
                    else
                    {
                        var newRecord = new RecordTermin();
                        newRecord.CopyFrom(editRecord);
                        Termine.Add(newRecord);
                    }

                // Records the saved state as the new baseline for any later save of the same
                // record.
                SetEditRecord(editRecord);
            }
            else
            {
                // A period that changes from 0 or null to a positive value creates a task. A
                // non-fixed appointment that now has a task is removed from Termine.
                if ((editRecord.Periode > 0) && (oldPeriode == 0 || oldPeriode == null))
                {
                    aufgabe = new RecordAufgabe();
                    aufgabe.CopyFrom(editRecord);
                    aufgabe.Faelligbis = aufgabe.Datum;
                    aufgabe.NaechsterTermin = aufgabe.Datum;
                    Aufgaben.Add(aufgabe);
                    if (editRecord.Fixtermin)
                        editRecord.Aufgabenid = aufgabe.Id;
                    else if (Termine.IndexOf(rec) >= 0)
                        Termine.Delete((RecordTermin)rec);
                }
                else if ((editRecord.Periode == 0 || editRecord.Periode == null) && Aufgaben.IndexOf(editRecord) >= 0)
                {
                    var aufg = editRecord as RecordAufgabe;
                    if (aufg != null)
                        Aufgaben.Delete(aufg);
                }

                // When a record switches to fixed, a linked Termin copy is created that points
                // back to it through Aufgabenid.
                if (editRecord.Fixtermin && !oldFixtermin)
                {
                    editRecord.Aufgabenid = editRecord.Id;
                    var termin = new RecordTermin();
                    termin.CopyFrom(editRecord);
                    Termine.Add(termin);
                }
                // When a listed appointment is no longer fixed, it is removed from Termine.
                if (!editRecord.Fixtermin && editRecord is RecordTermin && Termine.IndexOf(editRecord) >= 0)
                    Termine.Delete((RecordTermin)editRecord);
            }

            lock (ThisLock)
            {
                // Post writes through PostTable, so tasks are written before appointments.
                Post();
            }

            FillSonderarbeiten();
            InvokeDataChange(UnitTypeDefs.DCID_EVIDENZCHANGED, editRecord);
            if (aufgabe != null)
                InvokeDataChange(UnitTypeDefs.DCID_EVIDENZCHANGED, aufgabe);
            // Returns the Id of the edit record. When a new non-fixed record was replaced by its
            // task above, this is the task's Id.
            return editRecord.Id;
        }

        /// <summary>
        /// Removes the record from whichever list holds it and posts. It clears the edit record and
        /// raises the change event, which also happens when rec is null.
        /// </summary>
        public PostLog DeleteRecord(IRecTermin rec)
        {
            if (rec != null)
            {
                if ((rec is RecordTermin) && (Termine.IndexOf(rec) >= 0))
                    Termine.Delete((RecordTermin)rec);
                if ((rec is RecordAufgabe) && (Aufgaben.IndexOf(rec) >= 0))
                    Aufgaben.Delete((RecordAufgabe)rec);

                lock (ThisLock)
                {
                    Post();
                }
            }
            SetEditRecord(null);

            FillSonderarbeiten();
            InvokeDataChange(UnitTypeDefs.DCID_EVIDENZCHANGED, rec);
            return PostLog;
        }

        /// <summary>
        /// Tasks are posted before appointments in the same transaction.
        /// </summary>
        protected override void PostTable(IDataTransaction transaction)
        {
            aufgaben.Post(transaction, false);
            termine.Post(transaction, false);
        }

        /// <summary>
        /// Returns a new list of the open items, sorted by Datum.
        /// </summary>
        public IList<IRecTermin> Sonderarbeiten
        {
            get
            {
                var rtn = sonderarbeiten.OrderBy(record => record.Datum);
                return rtn.ToList();
            }
        }

        /// <summary>
        /// Keeps the current completion when it already belongs to this appointment. Otherwise it
        /// builds a new one with refId, or the next free Id when refId is null. When termin is
        /// null, the existing completion is returned unchanged and may itself be null.
        /// </summary>
        public RecordTerminErledigt GetDurchfuehrung(IRecTermin termin, int? refId = null)
        {
            if (termin != null && !(Durchfuehrung != null && Durchfuehrung.TerminId == termin.Id))
                durchfuehrung = new RecordTerminErledigt
                {
                    Id = refId ?? GetNextId(),
                    TerminId = termin.Id,
                    Aufgabenid = termin.Aufgabenid,
                    Objekt = termin.Objekt,
                    Parteiid = termin.Parteiid,
                    Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString(),
                    Zeit = null,
                    Termintyp = termin.Termintyp,
                    UpdateState = RecordBase.UpdateStates.NeedsInsert,
                    Table = tableDefinition.GetTableDescription("TERMINERLEDIGT"),
                    Referenzid = termin.Referenzid
                };
            return Durchfuehrung;
        }

        /// <summary>
        /// Records the completion of the edit record, creating a new edit record if none is set. In
        /// Erledigt mode no record can be created, so the method returns false.
        /// </summary>
        public bool ErledigungEintragen(IDataTransaction trans, UnterschriftData unterschriftData, int? refId = null)
        {
            IRecTermin termin = GetEditRecord();
            if (termin == null)
            {
                CreateNewRecord();
                termin = GetEditRecord();
            }
            if (termin != null)
            {
                byte[] unterschrift = null;
                byte[] unterschrift2 = null;
                byte[] unterschrift3 = null;

                if (unterschriftData.Unterschrift != null)
                    unterschrift = (byte[])unterschriftData.Unterschrift;
                if (unterschriftData.Unterschrift2 != null)
                    unterschrift2 = (byte[])unterschriftData.Unterschrift2;
                if (unterschriftData.Unterschrift3 != null)
                    unterschrift3 = (byte[])unterschriftData.Unterschrift3;

                durchfuehrung = GetDurchfuehrung(termin, refId);
                Durchfuehrung.Datum = unterschriftData.Datum;
                // Zeit is the minutes from StartZeit to the time of day of Datum. For example,
                // Datum at 10:45 with StartZeit 10:00 gives 45.
                if (Durchfuehrung.StartZeit != TimeSpan.Zero && Durchfuehrung.Datum != null)
                    Durchfuehrung.Zeit = (short?)(Durchfuehrung.Datum.Value.Subtract(Durchfuehrung.StartZeit).TimeOfDay.TotalMinutes);
                Durchfuehrung.Jahr = MasterRecord.Jahr ?? (short)unterschriftData.Datum.Date.Year;
                Durchfuehrung.Statusid = unterschriftData.StatusId;
                Durchfuehrung.Monat = (short?)unterschriftData.Datum.Date.Month;
                Durchfuehrung.Unterschrift = unterschrift;
                Durchfuehrung.Unterschrift2 = unterschrift2;
                Durchfuehrung.Unterschrift3 = unterschrift3;
                Durchfuehrung.Utext = unterschriftData.Notiz;
                // For types 2 and 4 the Bemerkung is left as it is on the completion record.
                if (Durchfuehrung.Termintyp != 2 &&
                    Durchfuehrung.Termintyp != 4)
                    Durchfuehrung.Bemerkung = unterschriftData.Bemerkung;

                Durchfuehrung.Aufgabenid = termin.Aufgabenid;
                Durchfuehrung.Bezeichnung = termin.Bezeichnung;
                bool neueAufgabe;
                // When the completion's party differs from the appointment's, this creates a new
                // appointment for that party and sets neueAufgabe.
                var ok = CheckParteiFuerAufgabe(trans, termin, out neueAufgabe);
                if (!ok)
                    return false;
                ok = trans.PostUpdates(Durchfuehrung.Table, Durchfuehrung);
                if (!ok)
                    return false;
                if (neueAufgabe)
                    return Termine.Post(trans, false);

                termin.Erledigtid = Durchfuehrung.Id;
                termin.Letztedurchfuehrung = Durchfuehrung.Datum;
                termin.Statusid = Durchfuehrung.Statusid;
                termin.Faelligbis = null;
                termin.Parteiid = Durchfuehrung.Parteiid;

                // An appointment created just before may still have no Id. In that case, one is
                // drawn inside this transaction before the update.
                if (termin.Id == null)
                    termin.Id = GetNextId(trans);

                ok = trans.PostUpdates(termin.Table, termin);
                if (!ok)
                    return false;

                // For a fixed appointment linked to a task, the first open appointment with the
                // same task link is also marked completed.
                if (termin.Fixtermin && termin.Aufgabenid != null)
                {
                    var evidenz = Termine.FirstOrDefault(p => p.Aufgabenid == termin.Aufgabenid && !p.Durchgefuehrt);
                    if (evidenz != null)
                    {
                        evidenz.Erledigtid = Durchfuehrung.Id;
                        evidenz.Letztedurchfuehrung = Durchfuehrung.Datum;
                        evidenz.Faelligbis = null;
                        // A next date lying within 21 days after the appointment's date is
                        // dropped. For example, a next date 10 days later gives 10 - 21 < 0, so it
                        // is cleared, while one 30 days later is kept.
                        if (evidenz.NaechsterTermin != null && evidenz.NaechsterTermin.Value.AddDays(-21) < termin.Datum)
                            evidenz.NaechsterTermin = null;
                        evidenz.Statusid = Durchfuehrung.Statusid;
                        ok = trans.PostUpdates(evidenz.Table, evidenz);
                    }
                }

                return ok;
            }
            return false;
        }

        /// <summary>
        /// Requires a current completion record to copy from. The copy gets a new Id, the corrected
        /// measurement date, type 5 and no links. It becomes the current completion only if the
        /// insert succeeds.
        /// </summary>
        public bool MesskontrolleAnlegen(IDataTransaction trans, UnterschriftData unterschrift)
        {
            var neu = new RecordTerminErledigt();
            neu.CopyFrom(Durchfuehrung);
            neu.Id = GetNextId(trans);
            neu.UpdateState = RecordBase.UpdateStates.NeedsInsert;
            neu.Datum = unterschrift.MessdatumKorrigiert;
            neu.Aufgabenid = null;
            neu.TerminId = null;
            neu.Termintyp = 5;
            neu.Bezeichnung = "Messkontrolle";
            var ok = trans.PostUpdates(neu);
            if (ok)
                durchfuehrung = neu;
            return ok;
        }

        /// <summary>
        /// When the parties match, nothing is changed. Otherwise a new appointment is built for the
        /// completion's party and made the edit record. The caller's appointment object stays as it
        /// was, because only the local parameter is reassigned.
        /// </summary>
        private bool CheckParteiFuerAufgabe(IDataTransaction trans, IRecTermin termin, out bool neueAufgabe)
        {
            neueAufgabe = false;
            if (termin.Parteiid == Durchfuehrung.Parteiid)
                return true;

            // Uses the Periode of the task linked to the appointment, or 0 when there is no linked
            // task or no period.
            var hauptfaelligkeit =
                Aufgaben.FirstOrDefault(p => p.Id == termin.Aufgabenid)?.Periode ??
                0;

            var tarif = termin.Tarif;

            neueAufgabe = true;
            termin = new RecordTermin
            {
                Id = GetNextId(trans),
                Datum = Durchfuehrung.Datum,
                Jahr = MasterRecord.Jahr ?? (short)DateTime.Today.Year,
                Objekt = Durchfuehrung.Objekt,
                Parteiid = Durchfuehrung.Parteiid,
                Bezeichnung = Durchfuehrung.Bezeichnung,
                Text = Durchfuehrung.Text,
                Mitarbeiter = Durchfuehrung.Mitarbeiter,
                Termintyp = Durchfuehrung.Termintyp,
                Tarif = tarif,
                Monat = (short)DateTime.Today.Month,
                UpdateState = RecordBase.UpdateStates.NeedsInsert,
                Aufgabenid = Durchfuehrung.Aufgabenid,
                Erledigtid = Durchfuehrung.Id,
                Table = tableDefinition.GetTableDescription("TERMINE")
            };
            editRecord = termin;

            short? haupt = hauptfaelligkeit;
            // Only a positive period leads to a task for the new party. With period 0 the new
            // appointment is neither added to Termine nor linked.
            if (haupt > 0)
            {
                // Prefers the task with the completion's own task Id, party and type. Failing
                // that, it takes any task with the same party and type, and failing that, it
                // creates a new task.
                var aufgabe = Aufgaben.FirstOrDefault(
                    p => p.Id == Durchfuehrung.Aufgabenid && p.Parteiid == Durchfuehrung.Parteiid &&
                         p.Termintyp == Durchfuehrung.Termintyp) ?? Aufgaben.FirstOrDefault(
                             p => p.Parteiid == Durchfuehrung.Parteiid && p.Termintyp == Durchfuehrung.Termintyp);
                var istNeu = aufgabe == null;
                if (istNeu)
                    aufgabe = new RecordAufgabe();
                aufgabe.Objekt = termin.Objekt;
                aufgabe.Bezeichnung = termin.Bezeichnung;
                aufgabe.Text = termin.Text;
                aufgabe.Periode = hauptfaelligkeit;
                aufgabe.Termintyp = termin.Termintyp;
                aufgabe.Parteiid = Durchfuehrung.Parteiid;
                aufgabe.Referenzid = Durchfuehrung.Referenzid;
                aufgabe.Referenz = Durchfuehrung.Referenz;
                aufgabe.NaechsterTermin = null;
                aufgabe.LetzteDurchfuehrung = Durchfuehrung.Datum;
                aufgabe.Faelligbis = null;
                if (aufgabe.NaechsterTermin != null)
                    if (aufgabe.NaechsterTermin.Value.AddDays(-21) < termin.Datum)
                        aufgabe.NaechsterTermin = null;
                if (istNeu)
                    Aufgaben.Add(aufgabe);
                Durchfuehrung.Aufgabenid = aufgabe.Id;
                termin.Aufgabenid = aufgabe.Id;
                // The task is posted before the appointment is added. The caller then posts
                // Termine, which inserts the appointment with its task link already set.
                var ok = Aufgaben.Post(trans, false);
                Termine.Add(termin);
                return ok;
            }
            return true;
        }

        /// <summary>
        /// Only types 1 to 7 update the object record. Other types, and a null type, leave it
        /// unchanged and return true.
        /// </summary>
        public bool TerminstatusSetzen(IDataTransaction trans, RecordObjektBase recordObjekt, short? termintyp, DateTime? letzteDurchfuehrung, int? statusId)
        {
            if (termintyp > 0 && termintyp < 8)
            {
                // Type 1 also sets the last sweep date and the object's status.
                if (termintyp <= 1)
                {
                    recordObjekt.Letztekehrung = letzteDurchfuehrung;
                    recordObjekt.Statusid = statusId;
                }
                if (statusId != 103)
                    recordObjekt.Kehrdatum = letzteDurchfuehrung;

                // The character is '4' when any open item of this type has Faelligbis before now,
                // and '5' otherwise.
                char statusChar = sonderarbeiten.Any(p => p.Faelligbis < DateTime.Now && p.Termintyp == termintyp) ?
                                  '4' :
                                  '5';
                // The position in the status string is the type minus 1, so type 3 changes
                // position 2.
                recordObjekt.Terminstatus = recordObjekt.Terminstatus.ChangeChar(statusChar, (int) termintyp - 1);

                switch (termintyp)
                {
                    case 1:
                        recordObjekt.Letztertermin1 = letzteDurchfuehrung;
                        break;

                    case 2:
                        recordObjekt.Letztertermin2 = letzteDurchfuehrung;
                        break;

                    case 3:
                        recordObjekt.Letztertermin3 = letzteDurchfuehrung;
                        break;

                    case 4:
                        recordObjekt.Letztertermin4 = letzteDurchfuehrung;
                        break;

                    case 5:
                        recordObjekt.Letztertermin5 = letzteDurchfuehrung;
                        break;

                    case 6:
                        recordObjekt.Letztertermin6 = letzteDurchfuehrung;
                        break;

                    case 7:
                        recordObjekt.Letztertermin7 = letzteDurchfuehrung;
                        break;
                }

                if (!trans.PostUpdates(recordObjekt.Table, recordObjekt))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Selects the task that references the foreign record, taking the lowest type when several
        /// do. When no such task exists, it switches to Termine mode and creates a new fixed record
        /// of the given type. Passing null clears the edit record.
        /// </summary>
        public void SetChainedRecord(IRecBase foreignRec, short? termintyp)
        {
            if (foreignRec != null)
            {
                var rd = Aufgaben.Where(p => p.Referenzid == foreignRec.GetKeyId()).OrderBy(p => p.Termintyp).FirstOrDefault();
                SetEditRecord(rd);

                if (GetEditRecord() == null)
                {
                    TeAuswahl = TypAuswahl.Termine;
                    aktTerminTyp = termintyp;
                    CreateNewRecord();
                }
            }
            else
                SetEditRecord(null);
        }

        /// <summary>
        /// Reads through GetEditRecord, so reading this property also updates the default type for
        /// new records.
        /// </summary>
        public IRecTermin ChainedRecord
        {
            get { return GetEditRecord(); }
        }
    }
}
