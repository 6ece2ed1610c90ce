/*
 * Keeps the chimney-service entries (Leistungen) for one master record in memory, loads them from
 * the database, and edits and posts them inside a transaction. The master is set with PrepareKey
 * or PrepareLeistungsKeys, and Fill then reloads the list the next time it is read. Read-only
 * lookup lists for Erschwernis, Brennstoff and Tarife are loaded only when first read. Each lookup
 * list is cached behind a flag that SystemTableChanged and ReloadTables reset. ArbeitEintragen,
 * SonderleistungAnlegen and PostKehrleistung mark entries as done, refused or skipped and write
 * them through the caller's IDataTransaction. Handlers on the list fill in key fields for new
 * entries and pass change notices to the controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;
using ErledigungsStatus = LorleVel.UnitTypeDefs.ErledigungsStatus;

namespace AlvaDor.Engine
{
    public class DataDetailLeistung : DataDetailTable, IDetail<RecordLeistung>, IDetailEdit<RecordLeistung>
    {
        /// <summary>
        /// Static, so SaveRecord and DeleteRecord serialize their Post calls across every instance
        /// of this class, not just within one.
        /// </summary>
        private static readonly object ThisLock = new object();

        /// <summary>
        /// Lookup list filled on first read of Brennstoff; brennstoffLoaded tracks whether it is
        /// current.
        /// </summary>
        private readonly RecordList<RecordKennung> brennstoff;

        /// <summary>
        /// Chained appointment detail; ArbeitEintragen hands it each done entry that has a
        /// Termintyp. It may be null, in which case that step is skipped.
        /// </summary>
        private readonly IDetailChained<IRecTermin> dmEvidenz;
        private readonly RecordList<RecordKennung> erschwernis;
        private readonly RecordList<RecordLeistung> leistungen;
        private readonly TableCollection tableDefinition;
        /// <summary>
        /// Description of the KEHRLEISTUNG table, fetched once in the constructor and used by
        /// PostKehrleistung for every posted entry.
        /// </summary>
        private readonly TableDescription tableKehrLeistung;
        private readonly RecordList<RecordTarif> tarife;
        private bool brennstoffLoaded;

        private RecordLeistung editRecord;
        private bool erschwernisLoaded;
        /// <summary>
        /// Optional filter set by SetFilterRecord; when it is a RecTerminBase with a date,
        /// Leistungen only shows entries planned for that day.
        /// </summary>
        private IRecBase filterRec;
        /// <summary>
        /// True when the current edit record is new or still in Insert state; SaveRecord then
        /// inserts it into the list before posting.
        /// </summary>
        private bool isNew;

        /// <summary>
        /// Customer number stamped onto every new entry by DoOnLeistungAdded and
        /// SonderleistungAnlegen; set by PrepareLeistungsKeys.
        /// </summary>
        private string kundennr;
        private bool tarifLoaded;

        public DataDetailLeistung(DbController contr, IDetailChained<IRecTermin> dtEvidenz) : base(contr)
        {
            PostLog.Name = "Leistungen";
            dmEvidenz = dtEvidenz;

            erschwernis = new RecordList<RecordKennung>();
            brennstoff = new RecordList<RecordKennung>();
            tarife = new RecordList<RecordTarif>();
            leistungen = new RecordList<RecordLeistung>();
            // ReloadTables must run before any lookup property is read, so that every lookup list
            // starts marked as not loaded.
            tableDefinition = new TablesLeistung(DevInfo.DbLoader.DbVersion);
            ReloadTables();
            tableKehrLeistung = tableDefinition.GetTableDescription("KEHRLEISTUNG");
            // These handlers give new entries their keys, pass posting and object requests through
            // to the base class, and raise a price reset when an entry changes.
            leistungen.ItemAdded += DoOnLeistungAdded;
            leistungen.PostChanges += DoOnPostChanges;
            leistungen.GetExternalObject += DoOnGetExternalObject;
            leistungen.OnTriggeredPropertyChanged += Leistungen_OnRecordChanged;
        }

        public RecordTarif Tarif { get; set; }

        event DataChangeEventHandler IDetail<RecordLeistung>.OnDataChange
        {
            add { OnDataChange += value; }
            remove { OnDataChange -= value; }
        }

        /// <summary>
        /// Returns a new list on every read, so adding to or removing from the result does not
        /// change the underlying entries. Only entries with Kehrlistendruck set are included.
        /// </summary>
        public IList<RecordLeistung> Leistungen
        {
            get
            {
                if (!ListLoaded)
                    Fill();
                if (filterRec is RecTerminBase)
                {
                    // Plantag holds ddMM day codes, so a filter date of 5 March gives "0503". Only
                    // entries whose Plantag contains that code are kept.
                    if (((RecTerminBase) filterRec).Datum != null)
                    {
                        string s = ((DateTime) ((RecTerminBase) filterRec).Datum).ToString("ddMM");
                        return leistungen.Where(p => !string.IsNullOrEmpty(p.Plantag) && p.Plantag.Contains(s) && p.Kehrlistendruck).
                                          ToList();
                    }
                }
                return leistungen.Where(p => p.Kehrlistendruck).ToList();
            }
        }

        /// <summary>
        /// Unfiltered view of the loaded list, including entries without Kehrlistendruck; changes
        /// made through it reach the underlying list.
        /// </summary>
        public IList<RecordLeistung> AlleLeistungen
        {
            get
            {
                if (!ListLoaded)
                    Fill();
                return leistungen;
            }
        }

        public RecordList<RecordKennung> Erschwernis
        {
            get
            {
                // The flag is set before the query runs, so a query that fails leaves the list
                // empty until SystemTableChanged or ReloadTables resets the flag.
                if (!erschwernisLoaded)
                {
                    erschwernisLoaded = true;
                    erschwernis.Clear();
                    DbConn.QuickFill(tableDefinition.GetTableDescription("ERSCHWERNIS"), erschwernis);
                }
                return erschwernis;
            }
        }

        public RecordList<RecordKennung> Brennstoff
        {
            get
            {
                if (!brennstoffLoaded)
                {
                    brennstoffLoaded = true;
                    brennstoff.Clear();
                    DbConn.QuickFill(tableDefinition.GetTableDescription("BRENNSTOFF"), brennstoff);
                }
                return brennstoff;
            }
        }

        public RecordList<RecordTarif> Tarife
        {
            get
            {
                if (!tarifLoaded)
                {
                    tarifLoaded = true;
                    tarife.Clear();
                    TableDescription tabTarife = tableDefinition.GetTableDescription("TARIF");

                    // The configured FilterNr values are placed directly inside the SQL IN clause.
                    // If no tariff matches them, the query runs a second time restricted to
                    // FuerMobile='J'.
                    if (!string.IsNullOrEmpty(
                        DevInfo.Config.AndroidSettings.FilterNrTarife))
                    {
                        tabTarife.SqlCondition =
                            "WHERE FilterNr IN (" +
                            DevInfo.Config.AndroidSettings.FilterNrTarife + ")";
                        DbConn.QuickFill(tabTarife, tarife);
                        if (tarife.Count == 0)
                        {
                            tabTarife.SqlCondition = "WHERE FuerMobile='J'";
                            DbConn.QuickFill(tabTarife, tarife);
                        }
                    }
                    else
                    {
                        DbConn.QuickFill(tabTarife, tarife);
                    }
                }
                return tarife;
            }
        }

        public override string GetTableName()
        {
            return "Leistungen";
        }

        /// <summary>
        /// When the NichtFaelligeLeistungenAusblenden setting is on, only entries with Kehren set
        /// are returned; otherwise the same result as Leistungen.
        /// </summary>
        public IList<RecordLeistung> GetDetailList()
        {
            if (!Controller.DevInfo.Config.AndroidSettings.NichtFaelligeLeistungenAusblenden)
                return Leistungen;

            IList<RecordLeistung> items = Leistungen.Where(p => p.Kehren).ToList();
            return items;
        }

        /// <summary>
        /// Clears the edit record so that the next GetEditRecord builds a new entry for the new
        /// master.
        /// </summary>
        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            editRecord = null;
        }

        /// <summary>
        /// Any triggered property change on an entry sends DCID_CLEARPREISE for that record through
        /// the controller.
        /// </summary>
        private void Leistungen_OnRecordChanged(object sender, ChangedEventArgs<IRecBase> e)
        {
            Controller.InvokeNotifyChange(UnitTypeDefs.DCID_CLEARPREISE, e.Record);
        }

        /// <summary>
        /// Each known table id resets one lookup cache, so the matching property queries again on
        /// its next read: 16 resets Brennstoff, 22 Erschwernis and 71 Tarife. Null and other ids
        /// change nothing.
        /// </summary>
        protected override void SystemTableChanged(short? tableId)
        {
            if (tableId == null)
                return;

            switch (tableId)
            {
                case 16:
                    brennstoffLoaded = false;
                    break;
                case 22:
                    erschwernisLoaded = false;
                    break;
                case 71:
                    tarifLoaded = false;
                    break;
            }
        }

        /// <summary>
        /// Also makes the first entry visible under the new filter the edit record; if none is
        /// visible, the previous edit record stays in place.
        /// </summary>
        public void SetFilterRecord(IRecBase filter = null)
        {
            filterRec = filter;
            if (Leistungen.Any())
                SetEditRecord(Leistungen[0]);
        }

        protected sealed override void ReloadTables()
        {
            erschwernisLoaded = false;
            brennstoffLoaded = false;
            tarifLoaded = false;
        }

        /// <summary>
        /// Lists entries that are done, have a form name and whose form has not been processed yet.
        /// </summary>
        public IList<RecordLeistung> ErforderlicheFormulare()
        {
            return Leistungen.Where(p => p.Gemacht && !p.FormularBearbeitet && !string.IsNullOrEmpty(p.Formular)).ToArray();
        }

        public IList<string> TarifBezeichnungen()
        {
            IEnumerable<string> items = Tarife.Select(rec => rec.Name);
            return items.ToList();
        }

        /// <summary>
        /// Exact, case-sensitive name match. Returns null when no tariff has that name.
        /// </summary>
        public RecordTarif TarifZuBezeichnung(string name)
        {
            return Tarife.FirstOrDefault(p => p.Name.Equals(name));
        }

        /// <summary>
        /// Resets the master, the filter, the edit record and the customer number together, so
        /// later additions carry the new keys.
        /// </summary>
        public void PrepareLeistungsKeys(IRecMaster recListe, string kunde)
        {
            PrepareKey(recListe);
            filterRec = null;
            editRecord = null;
            kundennr = kunde;
        }

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            InvokeGetExternalObject(sender, e);
        }

        /// <summary>
        /// Gives each entry added to the list the master's Objekt, Parteiid and year, the current
        /// customer number, an Id and Insert state. Fields the adding code sets after the add
        /// replace these values.
        /// </summary>
        private void DoOnLeistungAdded(object sender, GenericItemEventArgs<RecordLeistung> e)
        {
            e.Item.Objekt = MasterRecord.Objekt;
            e.Item.Parteiid = MasterRecord.Parteiid;
            e.Item.Kunde = kundennr;
            e.Item.Jahr = MasterRecord.Jahr ?? (short) DateTime.Today.Year;
            if (e.Item.Lfdnr == null || e.Item.Lfdnr == 0)
            {
                // The next Lfdnr is the highest visible Lfdnr below 100, plus one; entries
                // numbered 100 are left out. With 1, 2, 3 and 100 present, the new entry gets 4.
                // If no visible entry is below 100, Max returns null and Lfdnr stays null.
                e.Item.Lfdnr = Leistungen.Where(p => p.Lfdnr < 100).Max(p => p.Lfdnr);
                if (e.Item.Lfdnr != null)
                    e.Item.Lfdnr++;
            }
            e.Item.Jahrnext = (short) DateTime.Today.Year;
            e.Item.UpdateState = RecordBase.UpdateStates.Insert;
            if (e.Item.Id == null)
                e.Item.Id = GetNextId();
            // A new entry without a plan takes its Kehrung string as its plan.
            if (string.IsNullOrEmpty(e.Item.Kehrungplan))
                e.Item.Kehrungplan = e.Item.Kehrung;
            e.Item.Table = tableDefinition.GetTableDescription("LEISTUNG");
        }

        /// <summary>
        /// Applies a signature's status to the loaded entries and returns the running total in
        /// anzahl. NZ and KK statuses update every entry with Kehren set. Any other status updates
        /// the done entries and marks the open ones that have Kehren set as skipped.
        /// </summary>
        internal new int? ArbeitEintragen(IDataTransaction trans,
                                          UnterschriftData unterschrift, int monat, string nachtermin, ModulStatusLog logging)
        {
            int? anzahl = 0;

            if ((unterschrift.StatusId != UnitTypeDefs.BEARBSTATUS_NZ) && (unterschrift.StatusId != UnitTypeDefs.BEARBSTATUS_KK))
            {
                IEnumerable<RecordLeistung> items = Leistungen.Where(delegate(RecordLeistung record)
                {
                    return record.Gemacht;
                });
                foreach (RecordLeistung item in items)
                {
                    item.Statusid = unterschrift.StatusId;
                    item.Datum = unterschrift.Datum;
                    // Monat and Kehrmonat are added to ChangedRecords explicitly, so both columns
                    // are included when the entry is written.
                    item.ChangedRecords.Add(new SqlParameterData("Monat", DbType.Int16, item.Monat));
                    item.ChangedRecords.Add(new SqlParameterData("Kehrmonat", DbType.Int16, item.Kehrmonat));
                    item.Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                    if ((unterschrift.StatusId != UnitTypeDefs.BEARBSTATUS_NZ) && (unterschrift.StatusId != UnitTypeDefs.BEARBSTATUS_KK))
                        anzahl += item.Id;
                    if (item.Termintyp != null)
                        AufgabeFuerTermintypEintragen(item, trans);
                }

                // Offene Kehrungen der gleichen Sorte
                items = Leistungen.Where(delegate(RecordLeistung record)
                {
                    return record.Kehren && !record.Gemacht;
                });
                foreach (RecordLeistung item in items)
                {
                    // With a follow-up date, the date is written into Plantag at position monat,
                    // so that Leistungen shows the entry on that day.
                    if (!string.IsNullOrEmpty(nachtermin))
                        item.Plantag = MhFunctions.SetIndexString(item.Plantag, nachtermin, monat);
                    item.Statusid = UnitTypeDefs.BEARBSTATUS_KK;
                    item.Datum = unterschrift.Datum;
                    item.ChangedRecords.Add(new SqlParameterData("Monat", DbType.Int16, item.Monat));
                    item.ChangedRecords.Add(new SqlParameterData("Kehrmonat", DbType.Int16, item.Kehrmonat));
                    item.Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                    item.KehrungEntfaellt = true;
                    HandleMobileChanges(trans, item, logging);
                }
            }
            else
            {
                IEnumerable<RecordLeistung> items = Leistungen.Where(delegate(RecordLeistung record)
                {
                    return record.Kehren;
                });
                foreach (RecordLeistung item in items)
                {
                    if (!string.IsNullOrEmpty(nachtermin))
                        item.Plantag = MhFunctions.SetIndexString(item.Plantag, nachtermin, monat);
                    item.Statusid = unterschrift.StatusId;
                    item.Datum = unterschrift.Datum;
                    item.ChangedRecords.Add(new SqlParameterData("Monat", DbType.Int16, item.Monat));
                    item.ChangedRecords.Add(new SqlParameterData("Kehrmonat", DbType.Int16, item.Kehrmonat));
                    item.Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                }
            }

            // An NZ signature that is not Vollstaendig adds a Kehrversuch entry with tariff NZ and
            // Lfdnr 100. The Lfdnr of 100 keeps it out of the next-number calculation in
            // DoOnLeistungAdded.
            if ((unterschrift.StatusId == UnitTypeDefs.BEARBSTATUS_NZ) && (unterschrift.ErledigungsStatus != ErledigungsStatus.Vollstaendig))
            {
                var item = new RecordLeistung((short) monat);
                leistungen.Add(item);
                item.Bezeichnung = (unterschrift.ErledigungsStatus == ErledigungsStatus.KehrversuchNachtermin
                                        ? "Kehrversuch mit Nachtermin"
                                        : "Kehrversuch");
                item.Tarif = "NZ";
                item.Stk = 1;
                item.Kehrungplan = "FFFFFFFFFFFF";
                item.Kehrung = "FFFFFFFFFFFF";
                item.Datum = unterschrift.Datum;
                item.ChangedRecords.Add(new SqlParameterData("Monat", DbType.Int16, item.Monat));
                item.ChangedRecords.Add(new SqlParameterData("Kehrmonat", DbType.Int16, item.Kehrmonat));
                item.Jahresmodus = 0;
                item.Lfdnr = 100;
                item.Gemacht = true;
                item.Statusid = UnitTypeDefs.BEARBSTATUS_NZ;
                item.MobilePflicht = 'I';
                item.Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                // Kehrung has one character per month and is indexed by monat - 1. For monat 3 the
                // string becomes "FFSFFFFFFFFF".
                item.Kehrung = item.Kehrung.ChangeChar('S', monat - 1);
                // Kehrtag gets today's ddMM code at position monat in an otherwise empty index
                // string.
                item.Kehrtag = MhFunctions.SetIndexString("", string.Format("{0:ddMM}", DateTime.Today), monat);
                anzahl += item.Id;
            }

            // A KV signature also adds a Kehrverweigerung entry built the same way, with tariff
            // KV. This can happen in addition to the NZ entry above only if StatusId is both
            // values, so for a single status at most one extra entry is added.
            if (unterschrift.StatusId == UnitTypeDefs.BEARBSTATUS_KV)
            {
                var item = new RecordLeistung((short) monat);
                leistungen.Add(item);
                item.Bezeichnung = "Kehrverweigerung";
                item.Stk = 1;
                item.Tarif = "KV";
                item.Kehrungplan = "FFFFFFFFFFFF";
                item.Kehrung = "FFFFFFFFFFFF";
                item.Datum = unterschrift.Datum;
                item.ChangedRecords.Add(new SqlParameterData("Monat", DbType.Int16, item.Monat));
                item.ChangedRecords.Add(new SqlParameterData("Kehrmonat", DbType.Int16, item.Kehrmonat));
                item.Jahresmodus = 0;
                item.Lfdnr = 100;
                item.Gemacht = true;
                item.Statusid = UnitTypeDefs.BEARBSTATUS_KV;
                item.MobilePflicht = 'I';
                item.Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                item.Kehrung = item.Kehrung.ChangeChar('S', monat - 1);
                item.Kehrtag = MhFunctions.SetIndexString("", string.Format("{0:ddMM}", DateTime.Today), monat);
                anzahl += item.Id;
            }
            return anzahl;
        }

        private void AufgabeFuerTermintypEintragen(RecordLeistung rec, IDataTransaction trans)
        {
            dmEvidenz?.SaveChainedRecord(rec, trans);
        }

        public bool KehrungDurchgefuehrt()
        {
            RecordLeistung item = Leistungen.FirstOrDefault(delegate(RecordLeistung record) { return record.Gemacht; });
            return (item != null);
        }

        /// <summary>
        /// True if some entry is due, not done, and flagged as no longer possible.
        /// </summary>
        public bool LetzteKehrungDurchgefuehrt()
        {
            RecordLeistung item = Leistungen.FirstOrDefault(delegate(RecordLeistung record)
            {
                return !record.Gemacht && record.Kehren && record.KeineKehrungMehrMoeglich;
            });
            return (item != null);
        }

        /// <summary>
        ///     Sonderkehrung anlegen.
        /// </summary>
        public bool SonderleistungAnlegen(IDataTransaction trans, IRecTermin termin)
        {
            if (termin == null)
                return true;
            try
            {
                if (String.IsNullOrEmpty(termin.Tarif))
                    return true;
                // Without a Letztedurchfuehrung the month is 0, and Kehrung then stays all 'F'
                // because marking it requires monat > 0.
                int monat = termin.Letztedurchfuehrung == null ? 0 : ((DateTime) termin.Letztedurchfuehrung).Month;
                var item = new RecordLeistung((short) monat)
                {
                    Bezeichnung =
                        termin.Bezeichnung?.Length > 80 ? termin.Bezeichnung?.Substring(0, 80) : termin.Bezeichnung,
                    Tarif = termin.Tarif,
                    Kehrung = "FFFFFFFFFFFF",
                    Terminid = termin.Erledigtid,
                    Datum = termin.Letztedurchfuehrung,
                    Letztekehrung = DateTime.Now,
                    Jahresmodus = 0,
                    Stk = 1,
                    Lfdnr = 100,
                    Gemacht = true,
                    Statusid = UnitTypeDefs.BEARBSTATUS_OK,
                    Mitarbeiter = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString(),
                    Kehrtag = MhFunctions.SetIndexString("", string.Format("{0:ddMM}", DateTime.Today), monat),
                    Objekt = termin.Objekt,
                    Parteiid = termin.Parteiid,
                    Kunde = kundennr,
                    Jahr = MasterRecord?.Jahr ?? (short) DateTime.Today.Year,
                    Kehrsymbol = 'S',
                    Kehrlistendruck = true,
                    Jahrnext = (short) DateTime.Today.Year,
                    UpdateState = RecordBase.UpdateStates.Insert,
                    Id = GetNextId(trans),
                    Table = tableDefinition.GetTableDescription("KEHRLEISTUNG")
                };
                item.ChangedRecords.Add(new SqlParameterData("Monat", DbType.Int16, item.Monat));
                leistungen.Add(item);
                // Objekt, Parteiid and Table are set again after the add, because
                // DoOnLeistungAdded overwrites them with the master's values.
                item.Objekt = termin.Objekt;
                item.Parteiid = termin.Parteiid;
                item.Table = tableDefinition.GetTableDescription("KEHRLEISTUNG");
                if (monat > 0)
                    item.Kehrung = item.Kehrung.ChangeChar('S', monat - 1);
                item.Kehrungplan = "FFFFFFFFFFFF";
                // The new entry is written at once in the given transaction, unlike entries from
                // ArbeitEintragen, which wait for PostKehrleistung or Post.
                return trans.PostUpdates(item.Table, item);
            }
            catch (Exception ex)
            {
                Controller.HandleException(ex);
                PostLog.Error = true;
                return false;
            }
        }

        /// <summary>
        /// Writes every entry that is not Synchronized to KEHRLEISTUNG with the given appointment
        /// id. Once a write returns false, &amp;&amp; skips the writes for all later entries,
        /// though each still gets the Terminid.
        /// </summary>
        public bool PostKehrleistung(IDataTransaction trans, int? erledigtId)
        {
            bool result = true;
            IEnumerable<RecordLeistung> items = leistungen.Where(delegate(RecordLeistung record) { return record.UpdateState != RecordBase.UpdateStates.Synchronized; });
            foreach (RecordLeistung item in items)
            {
                item.Terminid = erledigtId;
                result = result && trans.PostUpdates(tableKehrLeistung, item);
            }
            return result;
        }

        /// <summary>
        /// Builds one status digit per month (12 positions, starting at '0') from every entry whose
        /// MobilePflicht is not 'I'. Each entry can only move a month's digit along fixed rules, so
        /// the result depends on all of them together.
        /// </summary>
        public string CalculateArbeitsStatus()
        {
            string s = "000000000000";
            IEnumerable<RecordLeistung> items = leistungen.Where(delegate(RecordLeistung record)
            {
                return record.MobilePflicht != 'I';
            });
            foreach (RecordLeistung item in items)
                for (int i = 0; i < 12; i++)
                {
                    char c = s[i];

                    // Only months where Kehrung is not 'F' count. An empty Kehrtag slot at
                    // position i + 1 means that month has not been done.
                    if (item.Kehrung[i] != 'F')
                    {
                        // Die Kehrung soll gemacht werden.
                        string pn = MhFunctions.GetIndexString(item.Kehrtag, i + 1);
                        if (String.IsNullOrEmpty(pn))
                        {
                            // Keine Kehrung gemacht
                            if (item.MobilePflicht == 'J')
                            {
                                // Die Kehrung ist laut Setting Pflicht.
                                if (c >= '5')
                                    c = '3';
                                else if (c == '4')
                                    c = '2';
                                else if (c < '2')
                                    c = '2';
                            }
                            else
                            {
                                // A non-mandatory month that is not done leaves '2' and '3' as
                                // they are; any other digit, even '5', becomes '4'.
                                if ((c >= '2') && (c <= '3'))
                                    continue;
                                c = '4';
                            }
                        }
                        else
                        {
                            // A done month turns '0' or '1' into '5', and '2' into '3'. For
                            // example, done then mandatory-undone gives '5' then '3', the same as
                            // the reverse order.
                            if (c < '2')
                                c = '5';
                            else if (c == '2')
                                c = '3';
                        }
                    }
                    if (s[i] != c)
                        s = s.ChangeChar(c, index: i);
                }
            return s;
        }

        /// <summary>
        ///     Tarif für eine Kehrung setzen.
        /// </summary>
        public void UebernehmeTarif()
        {
            // Needs Tarif to be set; GetEditRecord creates a new edit entry if none exists, so the
            // tariff fields always land on some record.
            if (Tarif != null)
            {
                RecordLeistung rec = GetEditRecord();
                if (rec != null)
                {
                    rec.Tarif = Tarif.Tarifnr;
                    rec.Bezeichnung = Tarif.Name;
                    rec.NameKehrbuch = Tarif.Namekehrbuch;
                    rec.Jahresmodus = Tarif.Jahresmodus;
                    rec.Formular = Tarif.Formular;
                    Controller.InvokeNotifyChange(UnitTypeDefs.DCID_TARIFCHANGED, rec);
                }
            }
        }

        protected override IList GetRecordList()
        {
            if (!ListLoaded)
                Fill();
            return leistungen;
        }

        /// <summary>
        /// Clears the list before checking the master, so with no master the list stays empty.
        /// </summary>
        protected override void Fill()
        {
            base.Fill();
            leistungen.Clear();
            if (MasterRecord == null)
                return;
            TableDescription tableLeistung = tableDefinition.GetTableDescription("LEISTUNG");

            if (DevInfo.Config is IAndroidConfiguration)
            {
                // If either extra-service setting is Fangleistung, RauchfangGruppe or Kehrgrenze,
                // the list is read with the FANGLEISTUNG select instead of the default one.
                if (DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Fangleistung ||
                    DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Fangleistung ||
                    DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.RauchfangGruppe ||
                    DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.RauchfangGruppe ||
                    DevInfo.Config.AndroidSettings.ZusatzLeistung1 == EnumZusatzLeistung.Kehrgrenze ||
                    DevInfo.Config.AndroidSettings.ZusatzLeistung2 == EnumZusatzLeistung.Kehrgrenze)
                {
                    tableLeistung.SqlSelect = tableDefinition.GetSelectSql("FANGLEISTUNG");
                }

                // Only on an Android configuration is the sort order taken from
                // SortierungLeistung; unmatched values keep the table's existing order.
                switch (DevInfo.Config.AndroidSettings.SortierungLeistung)
                {
                    case EnumSortLeistung.KbLfd:
                        tableLeistung.SqlOrder = "ORDER BY L.LfdNr, L.KBID";
                        break;
                    case EnumSortLeistung.RfLfd:
                        tableLeistung.SqlOrder = "ORDER BY L.Rauchfang, L.LfdNr";
                        break;
                    case EnumSortLeistung.TarifLfd:
                        tableLeistung.SqlOrder = "ORDER BY L.Tarif, L.LfdNr";
                        break;
                    case EnumSortLeistung.TarifFangfolge:
                        tableLeistung.SqlOrder = "ORDER BY T.Sortierung NULLS LAST, L.LfdNr";
                        break;
                    case EnumSortLeistung.RfTarifFangfolge:
                        tableLeistung.SqlOrder = "ORDER BY L.Rauchfang, T.Sortierung NULLS LAST";
                        break;
                    case EnumSortLeistung.LfdTarifFangfolge:
                        tableLeistung.SqlOrder = "ORDER BY L.LfdNr, T.Sortierung NULLS LAST";
                        break;
                }
            }

            // Sub-appointments add a Parteiid filter, so only entries of that party are loaded.
            if (MasterRecord.IstSubTermin)
            {
                tableLeistung.Filter.Add("PARTEI", "PARTEIID = @Parteiid");
                tableLeistung.GetParameterByName("@Parteiid").Value = MasterRecord.Parteiid;
            }
            tableLeistung.GetParameterByName("@Objekt").Value = MasterRecord.Objekt;
            // The @Jahr parameter may not exist in the chosen select, so it is only filled when
            // present, with the master's year or else the current year.
            if (tableLeistung.GetParameterByName("@Jahr") != null)
                tableLeistung.GetParameterByName("@Jahr").Value = MasterRecord?.Jahr ?? (short) DateTime.Today.Year;
            DbConn.QuickFill(tableLeistung, leistungen);
        }

        /// <summary>
        /// Writes a change entry for a skipped entry in the same transaction and logs it with the
        /// object number; nothing happens if FillChangesEntry returns null.
        /// </summary>
        protected virtual void HandleMobileChanges(IDataTransaction trans, RecordBase record, ModulStatusLog logging)
        {
            EMobilechanges protCha = FillChangesEntry(record as IRecChangeInfo, trans);

            if (protCha != null)
            {
                trans?.PostUpdates(protCha.Table, protCha);

                string logString = protCha.Objekt + "***Vorgesehene Kehrung nicht durchgeführt";
                logging.AddLogMessage(new StatusChangedEventArgs(101, logString,
                                                                 DevInfo.Config.DeviceName,
                                                                 DevInfo.Config.ApplicationName, DateTime.Now));
            }
        }

        /// <summary>
        /// Any visible entry counts; the qualifier is not used.
        /// </summary>
        public bool ContainsRelevantRecord(int? qualifier)
        {
            return Leistungen.Count > 0;
        }

        /// <summary>
        /// Removes the entry from the list only. Nothing is posted until a later Post, unlike the
        /// RecordLeistung overload below.
        /// </summary>
        public PostLog DeleteRecord(RecordBase record)
        {
            if (record != null)
                leistungen.Delete((RecordLeistung) record);
            return PostLog;
        }

        /// <summary>
        /// Passing null or a record in Insert state makes the next SaveRecord insert; passing null
        /// also leaves nothing to save into until GetEditRecord builds a record.
        /// </summary>
        public void SetEditRecord(RecordLeistung rec = null)
        {
            editRecord = rec;
            isNew = (editRecord == null) || (editRecord.UpdateState == RecordBase.UpdateStates.Insert);
        }

        /// <summary>
        /// Builds a new entry for the current month with Stk 1 and Gm 0 if none is being edited. Gm
        /// is added to ChangedRecords so that the zero is written too.
        /// </summary>
        public RecordLeistung GetEditRecord()
        {
            if (editRecord == null)
            {
                isNew = true;
                editRecord = new RecordLeistung((short) DateTime.Today.Month)
                {
                    Objekt = MasterRecord.Objekt,
                    Jahr = MasterRecord.Jahr ?? (short) DateTime.Today.Year,
                    Kehrung = "FFFFFFFFFFFF",
                    Kehrungplan = "FFFFFFFFFFFF"
                };
                editRecord.UpdateState = RecordBase.UpdateStates.Insert;
                editRecord.Id = GetNextId();
                editRecord.Stk = 1;
                editRecord.Kehrlistendruck = true;
                editRecord.Gm = 0;
                editRecord.ChangedRecords.Add(new SqlParameterData("Gm", DbType.Single, editRecord.Gm));
            }
            return editRecord;
        }

        /// <summary>
        /// Requires an edit record from GetEditRecord or a non-null SetEditRecord. It copies rec
        /// into that record, inserts it if new, posts under the shared lock and raises
        /// DCID_LEISTUNGCHANGED.
        /// </summary>
        public int? SaveRecord(RecordLeistung rec)
        {
            editRecord.CopyFrom(rec);
            if (isNew)
                leistungen.Insert(editRecord);
            lock (ThisLock)
            {
                Post();
            }
            InvokeDataChange(UnitTypeDefs.DCID_LEISTUNGCHANGED, rec);
            return editRecord.Id;
        }

        /// <summary>
        /// Deletes the entry from the list and posts at once under the shared lock. A null rec
        /// still triggers the post and the change event.
        /// </summary>
        public PostLog DeleteRecord(RecordLeistung rec)
        {
            if (rec != null)
                leistungen.Delete(rec);
            lock (ThisLock)
            {
                Post();
            }
            InvokeDataChange(UnitTypeDefs.DCID_LEISTUNGCHANGED, rec);
            return PostLog;
        }

        protected override void PostTable(IDataTransaction transaction)
        {
            leistungen.Post(transaction);
        }

        /// <summary>
        /// Prefix match on the tariff number, run on the tariff list as it is currently held.
        /// </summary>
        public IEnumerable<RecordTarif> TarifNrGefiltert(string filterText)
        {
            IEnumerable<RecordTarif> items = tarife.Where(delegate(RecordTarif record) { return record.Tarifnr.StartsWith(filterText); });
            return items;
        }

        /// <summary>
        /// With a space, only the first two lowercased words are used, and both must appear in the
        /// name: "kamin ofen" matches names that contain "kamin" and "ofen". Otherwise the whole
        /// text is matched as one case-insensitive substring.
        /// </summary>
        public IEnumerable<RecordTarif> TarifTitelGefiltert(string filterText)
        {
            if (filterText.Contains(" "))
            {
                string[] splittString = filterText.ToLower().Split(' ');
                if (splittString.Count() > 1)
                {
                    IEnumerable<RecordTarif> items2 = Tarife.Where(delegate(RecordTarif record) { return record.Name.ToLower().Contains(splittString[0]) && record.Name.ToLower().Contains(splittString[1]); });
                    return items2.ToList();
                }
            }
            IEnumerable<RecordTarif> item3 = Tarife.Where(delegate(RecordTarif record) { return record.Name.ToLower().Contains(filterText.ToLower()); });
            return item3;
        }
    }
}
