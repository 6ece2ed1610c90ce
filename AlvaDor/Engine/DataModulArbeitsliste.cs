/*
 * Builds the work list for the data module's selections and decides which of its entries are
 * displayed. Any read through GetAlleTermine reloads the list if listeChanged is set. The reload
 * queries the main selection through FillTerminList and merges in secondary-selection entries
 * whose Hash is not yet present. LadeTermine then gives dated appointments to objects that lack
 * one, and the result is sorted. Visibility and the search text are applied on every read, so
 * those options need no reload. LoadArbeitsliste, LoadParteienToObjekt and
 * SchreibeRueckstandsListe each run under one static lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
    /// <summary>
    /// Die Arbeitsliste: die Einträge der ausgewählten Listen des Datenmoduls (Haupt- und Nebenauswahl),
    /// gefiltert und sortiert nach den Anzeigeoptionen, mit den Parteien eines Objekts als Untereinträgen
    /// </summary>
    public class DataModulArbeitsliste : DataModulBase, IDetail<RecordArbeitsliste>, IStatistikProvider
    {
        /// <summary>
        /// Static, so the lock is shared by every instance of this class and not only by the one
        /// list it guards.
        /// </summary>
        private static readonly object ThisLock = new object();

        private readonly DataModul dataModul;
        private readonly TableCollection tableDefinition;
        private readonly RecordList<RecordArbeitsliste> arbeitsliste;
        private DataDetailSms dataSms;
        /// <summary>
        /// Starts true so the first read of the list triggers a load.
        /// </summary>
        private bool listeChanged = true;
        /// <summary>
        /// Set from the main selection on each load, so entries that are done stay visible when
        /// that selection is itself a list of completed ones.
        /// </summary>
        private bool erledigtListe;
        private bool leerObjekteListe;
        /// <summary>
        /// Month of the main selection, handed to records on request as the external object
        /// "Monat".
        /// </summary>
        private short monat;

        #region Konstruktor
        public DataModulArbeitsliste(DbController contr, DataModul dm)
            : base(contr)
        {
            dataModul = dm;
            tableDefinition = new Tables.TablesArbeitsliste(DevInfo.DbLoader.DbVersion);
            arbeitsliste = new RecordList<RecordArbeitsliste>();
            // Records of the main list ask for "Monat" through this event; secondary-selection
            // records get their own handler in LoadArbeitsliste.
            arbeitsliste.GetExternalObject += ArbeitslisteGetExternalObject;
        }
        #endregion

        #region Eigenschaften
        private IRecordSettings Settings => DevInfo.Config.AndroidSettings;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public DataDetailSms DataSms => dataSms ?? (dataSms = new DataDetailSms(Controller));

        /// <summary>
        /// Listentyp der Anzeige (Index in LI_TYPEN)
        /// </summary>
        public int Listentyp
        {
            get => Settings.Listentyp;
            // A new list type can change the template index used by IstSichtbar and the loaded
            // content, so the next read reloads.
            set { Settings.Listentyp = value; SetListeChanged(); }
        }

        public bool LeereObjekte
        {
            get => Settings.LeereObjekte;
            // Unlike Listentyp and the sort options, the visibility flags only feed IstSichtbar,
            // which is evaluated on each read, so they do not mark the list for reloading.
            set => Settings.LeereObjekte = value;
        }

        public bool NichtFaelligeObjekte
        {
            get => Settings.NichtFaelligeObjekte;
            set => Settings.NichtFaelligeObjekte = value;
        }

        public bool ErledigteTermine
        {
            get => Settings.ErledigteTermine;
            set => Settings.ErledigteTermine = value;
        }

        public bool NachDatumVorsortieren
        {
            get => Settings.NachDatumVorsortieren;
            set { Settings.NachDatumVorsortieren = value; SetListeChanged(); }
        }

        public SortOption Sortierung
        {
            get => Settings.Sortierung;
            set { Settings.Sortierung = value; SetListeChanged(); }
        }

        /// <summary>
        /// Suchtext, auf den die angezeigte Liste eingeschränkt wird
        /// </summary>
        public string FilterText { get; set; }
        #endregion

        #region Liste
        public override string GetTableName()
        {
            return "Arbeitsliste";
        }

        public void SetListeChanged()
        {
            listeChanged = true;
        }

        /// <summary>
        /// Alle geladenen Einträge, auch die ausgeblendeten
        /// </summary>
        public IList<RecordArbeitsliste> GetAlleTermine()
        {
            // Returns the live field itself, so callers see later in-place changes such as
            // inserted party sub-entries.
            if (listeChanged)
                LoadArbeitsliste();
            return arbeitsliste;
        }

        /// <summary>
        /// Die angezeigten Einträge
        /// </summary>
        public IEnumerable<RecordArbeitsliste> GetArbeitsliste()
        {
            // The Where is deferred, so IstSichtbar uses the option values current when the result
            // is enumerated. The lowered filter text, by contrast, is captured right away.
            var liste = GetAlleTermine().Where(IstSichtbar);
            if (string.IsNullOrEmpty(FilterText))
                return liste;
            var filter = FilterText.ToLower();
            // Case-insensitive substring match, e.g. filter "Haupt" matches a Suchfeld of
            // "hauptstr 5 müller".
            return liste.Where(p => p.Suchfeld.ToLower().Contains(filter));
        }

        /// <summary>
        /// Die durch die Anzeigeoptionen ausgeblendeten Einträge
        /// </summary>
        public IEnumerable<RecordArbeitsliste> GetDisabledListe()
        {
            return GetAlleTermine().Where(p => !IstSichtbar(p));
        }

        public IList<RecordArbeitsliste> GetDetailList()
        {
            // Materializes the visible, filtered entries into a separate list.
            return GetArbeitsliste().ToList();
        }

        private bool IstSichtbar(RecordArbeitsliste rec)
        {
            // Party sub-entries are always shown; only their parent object entry is subject to the
            // rules below.
            if (rec.IstSubTermin)
                return true;
            int idx = rec.GetTemplateIndex(Listentyp);
            // Index 2 of the list-type template is hidden unless LeereObjekte is on or the main
            // selection is flagged LeerObjekte.
            if (idx == 2 && !LeereObjekte && !leerObjekteListe)
                return false;
            if (idx == 3 && !NichtFaelligeObjekte)
                return false;
            // Entries with an Erledigtid are hidden unless ErledigteTermine is on or the main
            // selection is of type Erledigte.
            if (rec.Erledigtid != null && !ErledigteTermine && !erledigtListe)
                return false;
            return true;
        }

        private void LoadArbeitsliste()
        {
            lock (ThisLock)
            {
                // Cleared before loading, so a missing main selection still leaves an empty list
                // that is not reloaded until SetListeChanged is called again.
                listeChanged = false;
                arbeitsliste.Clear();
                var hauptAuswahl = dataModul.GetHauptAuswahl();
                // Returns with the list empty, and the flags and month from the previous load are
                // kept.
                if (hauptAuswahl == null)
                    return;
                var nebenAuswahl = dataModul.GetNebenAuswahl(hauptAuswahl);
                erledigtListe = hauptAuswahl.Typ == ListenTyp.Erledigte;
                leerObjekteListe = hauptAuswahl.LeerObjekte;
                monat = hauptAuswahl.Monat;

                using (var conn = DbConn.OpenDataConnection())
                using (var trans = conn.GetDataTransaction(false))
                {
                    // The main and secondary selections and LadeTermine all read through one
                    // read-only transaction.
                    FillTerminList(Settings, tableDefinition, trans, arbeitsliste, hauptAuswahl);
                    if (nebenAuswahl != null)
                    {
                        var nebenListe = new RecordList<RecordArbeitsliste>();
                        // die Einträge der Nebenauswahl bekommen deren Monat
                        nebenListe.GetExternalObject += (sender, e) => { if (e.Name.Equals("Monat")) e.Value = nebenAuswahl.Monat; };
                        FillTerminList(Settings, tableDefinition, trans, nebenListe, nebenAuswahl);
                        // An entry of the secondary selection is skipped if one with the same Hash
                        // already came from the main selection. Each remaining entry is attached
                        // to the main list so it behaves like its own records.
                        foreach (var rec in nebenListe.Where(p => arbeitsliste.All(a => a.Hash != p.Hash)))
                        {
                            rec.RecordList = arbeitsliste;
                            arbeitsliste.Add(rec);
                        }
                    }
                    // Runs before sorting, so appointments loaded here already count for date
                    // pre-sorting.
                    LadeTermine(trans);
                }

                var sortiert = Sortiere(arbeitsliste).ToList();
                arbeitsliste.Clear();
                // The list is refilled in place rather than replaced, so holders of the returned
                // list see the sorted content.
                arbeitsliste.AddRange(sortiert);
            }
        }

        /// <summary>
        /// OrderBy and ThenBy are stable, so ties and the case with no key keep the loading order.
        /// </summary>
        private IEnumerable<RecordArbeitsliste> Sortiere(IEnumerable<RecordArbeitsliste> liste)
        {
            Func<RecordArbeitsliste, string> key;
            switch (Sortierung)
            {
                case SortOption.Objekt:
                    key = p => p.Objekt;
                    break;
                case SortOption.Kehrbuch:
                    key = p => p.Kehrbuch;
                    break;
                case SortOption.Adresse:
                    // Address first, then object as a tie-breaker, e.g. "Hauptstr 5 0815".
                    key = p => p.StrAdresse + " " + p.Objekt;
                    break;
                case SortOption.Name:
                    key = p => p.Suchname;
                    break;
                default:
                    key = null;
                    break;
            }

            if (NachDatumVorsortieren)
            {
                // Entries without a date count as DateTime.MaxValue and so come after every dated
                // entry.
                var nachDatum = liste.OrderBy(p => p.Datum ?? DateTime.MaxValue);
                return key == null ? nachDatum : nachDatum.ThenBy(key, StringComparer.CurrentCultureIgnoreCase);
            }
            return key == null ? liste : liste.OrderBy(key, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Zu den Objekten ohne Termin den nächsten offenen Kehrtermin dazuladen
        /// </summary>
        private void LadeTermine(IDataTransaction trans)
        {
            // Only entries still without a date are looked up, one query per entry.
            foreach (var rec in arbeitsliste.Where(p => p.Datum == null))
            {
                var table = tableDefinition.GetTableDescription("LADETERMINE");
                table.GetParameterByName("@Objekt").Value = rec.Objekt;
                // Only appointments from today on are requested.
                table.GetParameterByName("@Datum").Value = DateTime.Today;
                var termine = new RecordList<RecordArbeitsliste>();
                trans.Fill(table, termine);
                // With no matching row the entry keeps its empty date and sorts last when
                // pre-sorting by date.
                if (termine.Count == 0)
                    continue;
                // Only the first returned row is used; the query's own ordering decides which
                // appointment that is.
                rec.Datum = termine[0].Datum;
                rec.Vonzeit = termine[0].Vonzeit;
                rec.Biszeit = termine[0].Biszeit;
                rec.Bezeichnung = termine[0].Bezeichnung;
                rec.Text = termine[0].Text;
                // Marks the date as added here and not loaded with the entry itself.
                rec.TerminDazugeladen = true;
                rec.Cancel();
            }
        }

        /// <summary>
        /// Füllt die Liste mit den Einträgen der Listenauswahl
        /// </summary>
        public static void FillTerminList<T>(IRecordSettings settings, TableCollection tables, IDataTransaction trans, RecordList<T> list,
            ListenParameter listParam) where T : RecordArbeitsliste
        {
            // Search-type lists hit no database; they copy the records of the given search list
            // that are of type T and replace the list's previous content.
            if (listParam.Typ == ListenTyp.Suche || listParam.Typ == ListenTyp.Objektauswahl)
            {
                list.Clear();
                foreach (var rec in listParam.Suchliste.OfType<T>())
                    list.Add(rec);
                return;
            }

            TableDescription table;
            // Object-based lists filter by the object's employee, while the date-based lists below
            // filter by the appointment's employee.
            string mitarbeiterFeld = "O.Mitarbeiter";
            switch (listParam.Typ)
            {
                case ListenTyp.Termin:
                case ListenTyp.Tagesarbeit:
                    table = tables.GetTableDescription("TAGESLISTE");
                    SetZeitraum(table, listParam);
                    mitarbeiterFeld = "T.Mitarbeiter";
                    break;
                case ListenTyp.Erledigt:
                    table = tables.GetTableDescription("ERLEDIGTLISTE");
                    SetZeitraum(table, listParam);
                    mitarbeiterFeld = "T.Mitarbeiter";
                    break;
                case ListenTyp.ObjektNr:
                    table = tables.GetTableDescription("KEHRLISTE_NACH_OBJEKT");
                    table.GetParameterByName("@VonObjekt").Value = listParam.Von?.ToString();
                    // Without an upper bound the range is a single object, e.g. Von 815, Bis null
                    // gives 815 to 815.
                    table.GetParameterByName("@BisObjekt").Value = (listParam.Bis ?? listParam.Von)?.ToString();
                    break;
                case ListenTyp.Kehrbuch:
                    table = tables.GetTableDescription("KEHRLISTE_NACH_KEHRBUCH");
                    table.GetParameterByName("@Kehrbuch").Value = listParam.Von?.ToString();
                    break;
                case ListenTyp.Route:
                    table = tables.GetTableDescription("KEHRLISTE_NACH_ROUTE");
                    table.GetParameterByName("@Route").Value = listParam.Von?.ToString();
                    break;
                case ListenTyp.Strasse:
                    table = tables.GetTableDescription("KEHRLISTE_NACH_STRASSE");
                    // This list type takes its street value from Bis, not from Von.
                    table.GetParameterByName("@Strasse").Value = listParam.Bis?.ToString();
                    break;
                case ListenTyp.Objektpool:
                // Objektpool and Reste share one query and differ only by the pool id in Von.
                case ListenTyp.Reste:
                    table = tables.GetTableDescription("KEHRLISTE_NACH_OBJEKTPOOL");
                    table.GetParameterByName("@PoolId").Value = listParam.Von;
                    break;
                default:
                    // Unknown list types produce an empty list instead of a query.
                    list.Clear();
                    return;
            }

            table.GetParameterByName("@Jahr").Value = listParam.Jahr;
            // The employee condition is appended only when the selection names an employee and the
            // settings do not ask for all employees.
            if (!string.IsNullOrEmpty(listParam.Mitarbeiter) && !settings.AlleMitarbeiter)
            {
                table.SqlCondition += " AND " + mitarbeiterFeld + "=@Mitarbeiter";
                table.GetParameterByName("@Mitarbeiter").Value = listParam.Mitarbeiter;
            }
            trans.Fill(table, list);
        }

        // Termine eines Zeitraums; die Tagesarbeit ist der heutige Tag
        private static void SetZeitraum(TableDescription table, ListenParameter listParam)
        {
            // Tagesarbeit always means today. Other types take the date part of Von, or today if
            // Von holds no DateTime.
            var von = listParam.Typ == ListenTyp.Tagesarbeit ? DateTime.Today : (listParam.Von as DateTime?)?.Date ?? DateTime.Today;
            // A missing end date makes the range one day long, ending on the start date.
            var bis = listParam.Typ == ListenTyp.Tagesarbeit ? DateTime.Today : (listParam.Bis as DateTime?)?.Date ?? von;
            table.GetParameterByName("@VonDatum").Value = von;
            // The end is passed as the next midnight, e.g. Von 3 May and Bis null give 3 May 00:00
            // and 4 May 00:00.
            table.GetParameterByName("@BisDatum").Value = bis.AddDays(1);
        }

        private void ArbeitslisteGetExternalObject(object sender, GetObjectEventArgs e)
        {
            if (e.Name.Equals("Monat"))
                e.Value = monat;
        }
        #endregion

        #region Parteien und Resteliste
        /// <summary>
        /// Die Parteien des Objekts als Untereinträge unter dem Objekt ein- oder wieder ausblenden
        /// </summary>
        public void LoadParteienToObjekt(RecordArbeitsliste item)
        {
            if (item == null)
                return;
            lock (ThisLock)
            {
                // The call toggles: if sub-entries of this object are already in the list, they
                // are removed instead of loaded again.
                var geladen = arbeitsliste.Where(p => p.IstSubTermin && p.Objekt == item.Objekt).ToList();
                if (geladen.Any())
                {
                    foreach (var rec in geladen)
                        arbeitsliste.Remove(rec);
                }
                else
                {
                    var table = tableDefinition.GetTableDescription("LADEPARTEIENZUOBJEKT");
                    table.GetParameterByName("@Objekt").Value = item.Objekt;
                    // Without a year on the entry, the current year is used.
                    table.GetParameterByName("@Jahr").Value = item.Jahr ?? (short)DateTime.Today.Year;
                    var parteien = new RecordList<RecordArbeitsliste>();
                    parteien.GetExternalObject += ArbeitslisteGetExternalObject;
                    // Runs outside any transaction.
                    DbConn.QuickFill(table, parteien);
                    // Inserts the parties right after their object. If the item is not in the
                    // list, IndexOf gives -1 and they go to the top.
                    int pos = arbeitsliste.IndexOf(item) + 1;
                    foreach (var rec in parteien)
                    {
                        rec.IstSubTermin = true;
                        rec.RecordList = arbeitsliste;
                    }
                    arbeitsliste.InsertRange(pos, parteien);
                }
            }
            // Raised after the lock is released, for both the expand and the collapse case.
            InvokeDataChange(AID_NOTIFYARBEITSLISTECHANGED, item);
        }

        /// <summary>
        /// Schreibt die Objekte in die Resteliste (Objektpool 2); ohne Liste wird die Resteliste geleert
        /// </summary>
        public void SchreibeRueckstandsListe(IEnumerable<RecordArbeitsliste> liste)
        {
            lock (ThisLock)
            {
                using (var conn = DbConn.OpenDataConnection())
                using (var trans = conn.GetDataTransaction(true))
                {
                    // The remainder list is always emptied first, so the list passed in replaces
                    // it entirely.
                    trans.ExecuteCommand(new SqlCommand(TablesArbeitslisteLegacy.POOL_RESTE_DELETE));
                    if (liste == null)
                        return;
                    // Party sub-entries are left out, and an object listed twice is written once.
                    foreach (var objekt in liste.Where(p => !p.IstSubTermin).Select(p => p.Objekt).Distinct())
                    {
                        var cmd = new SqlCommand(TablesArbeitslisteLegacy.POOL_RESTE_INSERT);
                        cmd.Parameters.Add(new SqlParameterData("@Objekt", System.Data.DbType.String, objekt));
                        trans.ExecuteCommand(cmd);
                    }
                }
            }
        }
        #endregion
    }
}
