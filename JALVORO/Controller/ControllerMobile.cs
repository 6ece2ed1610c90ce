/*
 * Drives the mobile app's screen flow. It maps view ids and action ids to the next view to show,
 * to calls on the data module, and to intents built by the view generator. It keeps navigation
 * state between calls: the master and detail view ids, which frame has focus, the selected
 * appointment (termin), the loaded record list and the current processing mode (Bearbeitungsart).
 * DoNext, DoAdd, DoOptions and DoDelete react to user navigation from a given view, and
 * InternalHandleAction dispatches numbered actions. The processing mode is set as work views are
 * entered. Later it decides which signature choices are offered, how prices are calculated and
 * which ground view the signature result is posted under.
 */
using System;
using System.Collections.Generic;
using PDF.ViewModel;
using static LorleVel.UnitTypeDefs;

namespace JALVORO.Controller
{
    /// <summary>
    /// Controller to handle the mobile view
    /// </summary>
    public partial class ControllerMobile : ControllerMobileBase
    {
        /// <summary>
        /// Cached data module behind the Dm property. It stays null until the first successful
        /// lookup.
        /// </summary>
        private AlvaDor.Engine.DataModul dm;

        /// <summary>
        /// Boolean flag indicating, that the controller instance completely initialized itself
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Contains the view id of the master view (e.g.: Termin view, Kehre view..)
        /// </summary>
        private int viewIdMaster;

        /// <summary>
        /// Contains the view id of the detail view (e.g.: Kundendaten view, Leistung view..)
        /// </summary>
        private int viewIdDetail;

        /// <summary>
        /// When returning to the main screen, this field indicates the previous screen
        /// </summary>
        private int lastViewId;

        /// <summary>
        /// Focus is on the master frame, or is on detail frame
        /// </summary>
        private bool focusOnDetail;

        /// <summary>
        /// Record list set only by AID_LOAD_CURRENT_RECORD. Each detail-view action passes it to
        /// GetObjekt before switching, so it must be loaded first.
        /// </summary>
        private QuaneNo.Records.RecordListe currentRecord;

        /// <summary>
        /// Id of the view that opened the tariff catalogue, taken from the VIEW_TARIFKATALOG action
        /// parameter; it is null when that parameter is not an int. DoNext compares it with
        /// VIEW_EDITPREIS to choose where to return.
        /// </summary>
        private int? callerId;

        /// <summary>
        /// Appointment being worked on, set by AID_SWITCHTERMINTYP or AID_SETFORMULARTERMIN. DoNext
        /// on the termin, task and special-work views refuses to continue while it is null, and
        /// PostFormular receives it when posting in Ueberpruefung2Buero mode.
        /// </summary>
        private MeldaVex.DBConnection.IRecTe currentTermin;

        /// <summary>
        /// Processing mode. GetAuswahlUnterschrift reads it to build the signature choices, the
        /// VIEW_PREISE action reads it to pick the price calculation, and AID_POSTUNTERSCHRIFT
        /// reads it to pick the ground view. Most writes go through SetBearbeitungsArt; a few
        /// assign the field directly.
        /// </summary>
        private LorleVel.UnitTypeDefs.Bearbeitungsart bearbeitungsart;

        /// <summary>
        /// Hands both dependencies to the base class and sets no state of its own, so isInitialized
        /// stays false until RunApplication or the first AID_MASTERVIEW_CHANGED.
        /// </summary>
        public ControllerMobile(MeldaVex.DBLoader.IDbPlattformAdapter pfAdapter, LorleVel.ViewGeneratorBase viewGen)
            : base(pfAdapter, viewGen)
        {
        }

        /// <summary>
        /// Looks up the data module named "DataModul" through the DataProvider on first use and
        /// caches it.
        /// </summary>
        public AlvaDor.Engine.DataModul Dm
        {
            get
            {
                // The lookup repeats on every access while the field is null. The 'as' cast yields
                // null when the module has another type, so in that case callers get null.
                if (this.dm == null)
                    this.dm = this.DataProvider.GetDataModul("DataModul") as AlvaDor.Engine.DataModul;
                return this.dm;
            }
        }

        /// <summary>
        /// Read-only views of the navigation state; the values change only through
        /// InternalHandleAction.
        /// </summary>
        public int ViewIdMaster
        {
            get { return this.viewIdMaster; }
        }

        public int ViewIdDetail
        {
            get { return this.viewIdDetail; }
        }

        public int LastViewId
        {
            get { return this.lastViewId; }
        }

        /// <summary>
        /// Set by AID_FOCUSCHANGED, and forced back to false when AID_DETAILVIEW_CHANGED reports
        /// detail view id 0.
        /// </summary>
        public bool FocusOnDetail
        {
            get { return this.focusOnDetail; }
        }

        /// <summary>
        /// Filled by AID_LOAD_CURRENT_RECORD; null until then or when that action's parameter is
        /// not a RecordListe.
        /// </summary>
        public QuaneNo.Records.RecordListe CurrentRecord
        {
            get { return this.currentRecord; }
        }

        /// <summary>
        /// Set from outside. DoNext on VIEW_FEUER needs it (cast to RecordKessel), and DoDelete
        /// deletes it.
        /// </summary>
        public object SelectedDetailRecord
        {
            get; set;
        }

        /// <summary>
        /// Exposes the processing mode that GetAuswahlUnterschrift and the price and post branches
        /// check.
        /// </summary>
        public LorleVel.UnitTypeDefs.Bearbeitungsart Bearbeitungsart
        {
            get { return this.bearbeitungsart; }
        }

        /// <summary>
        /// Returns the signature choices for the current mode, with an optional extra "Unterschrift
        /// + PDF" entry (Id 6). Returns null for modes that have no list.
        /// </summary>
        public List<MeldaVex.DBLoader.RecordKennung> GetAuswahlUnterschrift()
        {
            // Each call builds a fresh list, so the Add below never leaks into later calls.
            List<MeldaVex.DBLoader.RecordKennung> auswahlListe = this.InternalGetAuswahlUnterschrift();
            if (auswahlListe == null)
                return null;

            // When the number GetVersionNumber gives for "3.5.10" is at most 20228, the list is
            // returned without the extra entry.
            if (LorleVel.MhFunctions.GetVersionNumber("3.5.10") <= 20228)
                return auswahlListe;

            // Photo orders keep their single "Unterschrift" entry even on newer versions.
            if (this.Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos)
                return auswahlListe;

            // Id 6 maps through GetErledigungsStatus to ErledigtMitAnwesendem, the same status as
            // Id 0. Example: in KehrungAufDemBuero mode on a newer version the caller gets seven
            // entries, Ids 0 to 6.
            auswahlListe.Add(new MeldaVex.DBLoader.RecordKennung { Id = 6, Name = "Unterschrift + PDF" });
            return auswahlListe;
        }

        /// <summary>
        /// Builds the base choice list for each supported mode. The Id values are the ones
        /// GetErledigungsStatus turns into a completion status, so the same Id must mean the same
        /// outcome in every list.
        /// </summary>
        private List<MeldaVex.DBLoader.RecordKennung> InternalGetAuswahlUnterschrift()
        {
            switch (this.Bearbeitungsart)
            {
                // Only this mode offers Id 2 (Kehrversuch with a follow-up date); the other
                // multi-entry lists skip from 1 to 3.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> kbKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Kehrversuch / Kunde nicht da" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 2, Name = "Kehrversuch mit Nachkehrtermin" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachkehrtermin eintragen" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Kunde unerledigt abschließen" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Kehrung verweigert" });
                    return kbKunde;
                // Photo orders can only be signed; no other outcome is offered.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos:
                    List<MeldaVex.DBLoader.RecordKennung> kbFotos = new List<MeldaVex.DBLoader.RecordKennung>();
                    kbFotos.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    return kbFotos;
                // Chimney inspection uses the same Ids as sweeping except 2, with wording for an
                // inspection.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.KaminueberpruefungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> kbueKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Nicht durchgeführt / Kunde nicht da" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Überprüfung unerledigt abschließen" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Überprüfung verweigert" });
                    return kbueKunde;
                // Measurement offers Ids 0, 1, 3, 4 and 5, like the other office modes without a
                // follow-up attempt.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> mabKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Nicht durchgeführt  / Kunde nicht da" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Messung unerledigt abschließen" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Messung verweigert" });
                    return mabKunde;
                // Inspection list; Id 4 closes the customer as not completed and Id 5 records
                // refusal.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> ubKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Keine Überprüfung  / Kunde nicht da" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Kunde unerledigt abschließen" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Überprüfung verweigert" });
                    return ubKunde;
                // Mode set for appointment types other than 1 to 4; same Id set as the inspection
                // list.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.Messung2Buero:
                    List<MeldaVex.DBLoader.RecordKennung> mbKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Keine Durchführung  / Kunde nicht da" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Kunde unerledigt abschließen" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Durchführung verweigert" });
                    return mbKunde;
                // Form completion (Ueberpruefung2Buero) offers only the plain signature.
                case LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero:
                    List<MeldaVex.DBLoader.RecordKennung> ubbKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    ubbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    return ubbKunde;
                // Modes without a case here, such as Gasinspektion, MGruppen or
                // KundendatenEditierenUnerledigt, get null, and GetAuswahlUnterschrift passes that
                // null on.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Liefert den ErledigungsStatus anhand des übergebenen Landebildschirms
        /// </summary>
        /// <param name="unterschriftId"></param>
        /// <returns></returns>
        public LorleVel.UnitTypeDefs.ErledigungsStatus GetErledigungsStatus(int unterschriftId)
        {
            // Maps a choice Id from GetAuswahlUnterschrift to its status. Example: 2 gives
            // NachkehrPlanen, 6 gives ErledigtMitAnwesendem, and 7 or -1 fall through to
            // Unbekannt.
            switch (unterschriftId)
            {
                case 0: return LorleVel.UnitTypeDefs.ErledigungsStatus.ErledigtMitAnwesendem;
                case 1: return LorleVel.UnitTypeDefs.ErledigungsStatus.ErledigtAberKeinerDa;
                case 2: return LorleVel.UnitTypeDefs.ErledigungsStatus.NachkehrPlanen;
                case 3: return LorleVel.UnitTypeDefs.ErledigungsStatus.NachkehrEintragen;
                case 4: return LorleVel.UnitTypeDefs.ErledigungsStatus.Unerledigt;
                case 5: return LorleVel.UnitTypeDefs.ErledigungsStatus.WegenKehrverweigerung;
                case 6: return LorleVel.UnitTypeDefs.ErledigungsStatus.ErledigtMitAnwesendem; // Unterschrift + PDF
            }

            return LorleVel.UnitTypeDefs.ErledigungsStatus.Unbekannt;
        }

        /// <summary>
        /// Broadcast notification for timer
        /// </summary>
        public void SendTimeChimBroadcast(object act, string objekt, string reason, string description = "",string type = "")
        {
            // Builds a broadcast intent carrying four string values. The 'type' argument is stored
            // under the key "Code", not "Type".
            LorleVel.IViewBase uri = this.ViewGenerator?.CreateIntent(act, START_TIMECHIM_BROADCAST, new Dictionary<string, object>() {
                { "Objekt", objekt },
                { "Reason", reason },
                { "Code", type },
                { "Description", description }
                                    }, null);

            // Nothing is sent when there is no view generator or when it could not build the
            // intent.
            if (uri != null)
            {
                this.ViewGenerator?.SendBroadcast(act, uri);
            }
        }

        /// <summary>
        /// Gives the base class a MobileDataProvider bound to this controller; the Dm property
        /// later asks it for "DataModul".
        /// </summary>
        protected override LorleVel.IDataModulProvider CreateDataProvider(LorleVel.ControllerBase controllerBase)
        {
            return new MobileDataProvider(this);
        }

        /// <summary>
        /// Creates the view model for a numeric model id and returns null for ids not listed. 10015
        /// is also the id CheckCurrentMangel asks GetViewModel for, and it casts the result to
        /// VmMaengel.
        /// </summary>
        protected override LorleVel.IViewModel AddViewModel(int modelId)
        {
            switch (modelId)
            {
                case 10017:
                    return new VmAdressbuch(this);

                case 10021:
                    return new VmPerson(this);

                case 10018:
                    return new VmPartei(this);

                case 10019:
                    return new VmSuche(this);

                case 10020:
                    return new VmKesa(this);

                case 10015:
                    return new VmMaengel(this);
            }

            return null;
        }

        /// <summary>
        /// Run the mobile application
        /// </summary>
        public void RunApplication()
        {
            // Marked initialised before the views start, so a later AID_MASTERVIEW_CHANGED records
            // the master view id instead of opening the main view as a dialog.
            this.isInitialized = true;

            BraneRa.ErrorCollector errorCollector = BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance;
            // Configuration is prepared before the view generator starts, and the generator is
            // told whether the device loader reports itself as paired.
            this.DevInfo.Config.PrepareStart();
            this.ViewGenerator?.RunApplication(this.DevInfo.DbLoader.IsPaired);
            // Action 313 is one of the ids InternalHandleAction handles; there it only raises
            // InvokeNotifyChange with that id.
            this.HandleAction(313, null);
        }

        /// <summary>
        /// Creates and shows a view by id. Nothing happens when the generator is missing or returns
        /// no view. The master and detail ids are not changed here; they arrive later through the
        /// view-changed actions.
        /// </summary>
        private void SwitchView(int nextViewId)
        {
            LorleVel.IViewBase nextView = this.ViewGenerator?.CreateView(this, nextViewId);
            nextView?.Show();
        }

        /// <summary>
        /// Picks the view that has focus and falls back to the master when the detail frame has
        /// focus but holds no view. Example: focus on detail with ViewIdDetail 0 returns
        /// ViewIdMaster.
        /// </summary>
        private int GetSelectedViewId()
        {
            if (!this.FocusOnDetail)
                return this.ViewIdMaster;

            return (this.ViewIdDetail != 0) ? this.ViewIdDetail : this.ViewIdMaster;
        }

        /// <summary>
        /// Moves on from the given view, depending on subTypId and the stored state. Returns true
        /// when a case handled it. Cases that end with break (VIEW_LISTTYPAUSWAHL, AID_STATISTIK)
        /// reach the final false even after acting, and unknown ids return false.
        /// </summary>
        public bool DoNext(int viewId, int subTypId, bool isDetail = false)
        {
            switch (viewId)
            {
                case VIEW_SHOWDEVICEID:
                    this.SwitchView(VIEW_MAIN);
                    return true;

                case VIEW_SQL:
                    this.SwitchView(VIEW_SQL);
                    return true;

                // Each subTypId from 1 to 12 opens a list-selection view or adds a list through
                // the data module; any other value does nothing. Value 7 adds an MGruppen list for
                // the current month and year, passed as shorts.
                case VIEW_LISTTYPAUSWAHL:
                    // Switch to ListenAuswahl
                    if (subTypId == 1)
                        Dm.AddListenAuswahl(Dm.GetAusfuehrenderName(), false);
                    else if (subTypId == 2)
                        this.SwitchView(VIEW_LISTENAUSWAHL_TERMIN);
                    else if (subTypId == 3)
                        this.SwitchView(VIEW_LISTENAUSWAHL_ROUTE);
                    else if (subTypId == 4)
                        this.SwitchView(VIEW_LISTENAUSWAHL_OBJEKT);
                    else if (subTypId == 5)
                        this.SwitchView(VIEW_LISTENAUSWAHL_KEHRBUCH);
                    else if (subTypId == 6)
                        this.SwitchView(VIEW_LISTENAUSWAHL_OBJEKTPOOL);
                    else if (subTypId == 7)
                        Dm.AddListenAuswahl(LorleVel.UnitTypeDefs.ListenTyp.MGruppen, null, 2, null, (short)System.DateTime.Now.Month, (short)System.DateTime.Now.Year, true);
                    else if (subTypId == 8)
                        this.SwitchView(VIEW_OBJEKTSUCHE);
                    else if (subTypId == 9)
                        this.SwitchView(VIEW_SUCHE);
                    else if (subTypId == 10)
                        this.SwitchView(VIEW_LISTENAUSWAHL_STRASSE);
                    else if (subTypId == 11)
                        this.SwitchView(VIEW_LISTENAUSWAHL_ERLEDIGT);
                    else if (subTypId == 12)
                        Dm.AddFavouriteList();
                    // Falls out of the switch, so the caller receives false for this view.
                    break;

                // The current search result list and its search text become a new list selection.
                case VIEW_OBJEKTSUCHE:
                    // Switch to ListenAuswahl
                    Dm.AddListenAuswahl(Dm.DmSearch.GetSearchList(), Dm.DmSearch.Suchtext);
                    // Reports success regardless of what AddListenAuswahl did.
                    return true;

                case VIEW_TARIFKATALOG:
                    // Returns to the price editor when the catalogue was opened from it. Any other
                    // caller, including a null callerId, goes to the service editor.
                    if (this.callerId == VIEW_EDITPREIS)
                        this.SwitchView(VIEW_EDITPREIS);
                    else if (this.callerId != VIEW_EDITPREIS)
                        this.SwitchView(VIEW_EDITLEISTUNG);
                    // The catalogue case always reports success.
                    return true;

                case VIEW_BEFUNDAUSWAHL:
                    this.SwitchView(VIEW_BEFUNDAUSWAHL);
                    return true;

                case VIEW_MAIN:
                    // If CheckOptions passes, the worklist is shown; otherwise the settings view
                    // is shown so the options can be completed first.
                    if (Dm.CheckOptions())
                        this.SwitchView(VIEW_ARBEITSLISTE);
                    else
                        this.SwitchView(VIEW_SETTINGS);
                    return true;

                case VIEW_OPTIONEN:
                    this.SwitchView(VIEW_ARBEITSLISTE);
                    return true;

                // Switches to the statistics view but then breaks, so the caller sees false.
                case AID_STATISTIK:
                    this.SwitchView(AID_STATISTIK);
                    break;

                case AID_POSTUNTERSCHRIFT:
                    this.SwitchView(VIEW_ARBEITSLISTE);
                    return true;

                case VIEW_SUCHE:
                    // subTypId 1 opens the worklist; any other value re-opens the search view.
                    this.SwitchView(subTypId == 1 ? VIEW_ARBEITSLISTE : VIEW_SUCHE);
                    return true;

                case VIEW_SMS:
                    // SMS an die Kunden der Liste, die die Arbeitsliste zeigt
                    return this.HandleAction(VIEW_SMS, Dm.GetHauptAuswahl());

                case AID_GOTOLEISTUNG:
                    // The service filter is reset before the sweep view opens; the mode is set
                    // after the switch.
                    Dm.DmObjekt.DtLeistung.SetFilterRecord();
                    this.SwitchView(VIEW_KEHRUNG);
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                    return true;

                case VIEW_ARBEITSLISTE:
                case VIEW_OBJEKT:
                case VIEW_NOTIZ:
                    // Coming from the worklist or the object view, a customer with relevant notes
                    // is sent to the notes view first. Coming from the notes view this check is
                    // skipped, so the next call moves on.
                    if (viewId != VIEW_NOTIZ && Dm.DmObjekt.DtNotiz.ContainsRelevantRecord())
                    {
                        // Die Notizen wurden zuletzt angezeigt und der Kunde hat noch relevante Notizen, 
                        // daher wird wieder die Notizen view angezeigt
                        this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KundendatenEditierenUnerledigt);
                        this.SwitchView(VIEW_NOTIZ);
                        return true;
                    }

                    Dm.DmObjekt.DtLeistung.SetFilterRecord();
                    // List type 9 is handled like type 1.
                    var viewTyp = this.DevInfo.Config.AndroidSettings.Listentyp;
                    if (viewTyp == 9)
                        viewTyp = 1;
                    // subTypId 4 starts a new defect record. subTypId 2 always opens special work.
                    // Otherwise the view follows (list type <= 1) XOR (subTypId == 1). Examples:
                    // type 1 with subTypId 0 goes to sweeping; type 1 with subTypId 1 goes to
                    // special work; type 3 with subTypId 1 goes to sweeping.
                    if (subTypId == 4)
                        this.HandleAction(VIEW_NEUEMANGEL, null);
                    else if (subTypId != 2 && (viewTyp <= 1) ^ subTypId == 1)
                    {
                        // Sweeping is opened in KehrungAufDemBuero mode.
                        this.SwitchView(VIEW_KEHRUNG);
                        this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                    }
                    else
                    {
                        // Special work is opened in UeberpruefungAufDemBuero mode.
                        this.SwitchView(VIEW_SONDERARBEITEN);
                        this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                    }
                    return true;

                case VIEW_KEHRUNG:
                    // subTypId 4 hands off to the new-defect action and returns its result.
                    if (subTypId == 4)
                        return this.HandleAction(VIEW_NEUEMANGEL, null);
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                    // Payment type of the first customer record, or null when that record is null;
                    // the list must hold at least one entry.
                    var tarif = Dm.DmObjekt.DtKunde.Kunde[0]?.Zahlungsart;
                    // Payment type 2 with prices or delivery notes enabled runs the price action
                    // with parameter 1, which calculates the sweep prices with the flag set and
                    // then switches to the price view.
                    if (tarif == 2 && (this.DevInfo.Config.AndroidSettings.ShowPreise || this.DevInfo.Config.AndroidSettings.NurLieferscheine))
                        this.HandleAction(VIEW_PREISE, 1);
                    else
                    {
                        // When the signature view is already in the detail frame, the sweep view
                        // is shown again instead of opening a second signature.
                        if (this.ViewIdDetail == VIEW_UNTERSCHRIFT)
                            this.SwitchView(VIEW_KEHRUNG);
                        else
                        {
                            // Opens the signature for a result, using the exchange object both as
                            // context and as the return target. The object is cleared afterwards
                            // so it is not reused.
                            this.StartForResult(this.ExchangeObject, this.ExchangeObject, VIEW_UNTERSCHRIFT, ACTFORRESULT_UNTERSCHRIFT, null);
                            this.ExchangeObject = null;
                        }
                    }
                   
                    return true;

                case VIEW_PREISE:
                    this.SwitchView(VIEW_UNTERSCHRIFT);
                    return true;

                case VIEW_ERLEDIGT:
                    this.SwitchView(VIEW_ABSCHLUSS);
                    return true;

                case VIEW_FEUER:
                    // A selected detail record is required. If it is not a RecordKessel, the 'as'
                    // cast passes null on to SetEditRecord.
                    if (this.SelectedDetailRecord == null)
                        return false;
                    this.Dm.DmObjekt.DtAnlage.SetEditRecord(this.SelectedDetailRecord as QuaneNo.Records.Anlage.EntityEnhanced.RecordKessel);
                    // The emission entry is created for the chosen boiler before the measurement
                    // view opens.
                    Dm.DmObjekt.DtAnlage.CreateEmission();
                    this.SwitchView(AID_MESSUNG);
                    return true;

                case VIEW_FANG:
                    this.SwitchView(VIEW_FEUER);
                    return true;

                case VIEW_PARTEI:
                    this.SwitchView(VIEW_FEUER);
                    return true;

                case VIEW_MANGEL:
                    this.SwitchView(VIEW_UNTERSCHRIFT);
                    return true;

                case VIEW_UEBERPRUEFUNG:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                    this.SwitchView(VIEW_MANGEL);
                    return true;

                case VIEW_MESSUNG:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                    this.SwitchView(AID_MESSUNG);
                    return true;
                case VIEW_MESSWERTE:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                    this.SwitchView(VIEW_UNTERSCHRIFT);
                    return true;
                case VIEW_FOTOS:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Gasinspektion);
                    this.SwitchView(VIEW_FOTODETAILS);
                    return true;
                case VIEW_BEFUND:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MGruppen);
                    this.SwitchView(VIEW_BEFUNDDETAIL);
                    return true;

                case VIEW_TERMIN:
                case VIEW_AUFGABEN:
                case VIEW_SONDERARBEITEN:
                    {
                        // Appointment-driven views need an appointment first; the user gets a
                        // message and the caller gets false.
                        if (this.currentTermin == null)
                        {
                            this.DisplayMessage("Bitte vorher Termin auswählen!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Exclamation);
                            return false;
                        }

                        // In form-completion mode, prices are calculated (parameter 0 does not
                        // switch views) and the price view is then opened here.
                        if (this.Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero)
                        {
                            this.HandleAction(VIEW_PREISE, 0);
                            this.SwitchView(VIEW_PREISE);
                            return true;
                        }

                        // An appointment that is already completed goes straight to the closing
                        // view.
                        if (this.currentTermin is MeldaVex.DBConnection.IRecTerminErledigt)
                        {
                            this.SwitchView(VIEW_ABSCHLUSS);
                            return true;
                        }

                        // View chosen by appointment type, matching the mode AID_SWITCHTERMINTYP
                        // set: 1 sweeping, 2 and 4 inspection, 3 appliance check, anything else
                        // prices.
                        switch (this.currentTermin.Termintyp)
                        {
                            case 1: // Termin = Kehrtermin
                                // Services are filtered to this appointment before the sweep view
                                // shows them.
                                this.Dm.DmObjekt.DtLeistung.SetFilterRecord(this.currentTermin);
                                this.SwitchView(VIEW_KEHRUNG);

                                break;
                            case 2: // Kontrolltermin
                            case 4: // Pflichtkontrolletermin
                                this.SwitchView(VIEW_UEBERPRUEFUNG);
                                break;
                            case 3: // Geräteüberprüfung
                                // Installations are filtered to this appointment before the
                                // furnace view shows them.
                                this.Dm.DmObjekt.DtAnlage.SetFilterRecord(this.currentTermin);
                                this.SwitchView(VIEW_FEUER);
                                break;
                            default:
                                {
                                    // Calculates the order with parameter 0, so the handler does
                                    // not switch, and then opens the price view itself.
                                    this.HandleAction(VIEW_PREISE, 0);
                                    this.SwitchView(VIEW_PREISE);
                                }
                                break;
                        }

                        // Every termin type ends here with success, because the missing-termin
                        // case already returned.
                        return true;
                    }

                // Choice 2 opens the follow-up date view and 164 opens the finding selection. The
                // two checks are independent, and any other value just reports success.
                case VIEW_UNTERSCHRIFT:
                    if (subTypId == 2)
                        this.SwitchView(VIEW_NACHKEHRTERMIN);
                    if (subTypId == 164)
                        this.SwitchView(VIEW_BEFUNDAUSWAHL);

                    return true;

                // The bank-collection view leads to a signature in AuftragFotos mode, which limits
                // the choices to a plain signature.
                case VIEW_BANKEINZUG:
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos);
                    this.SwitchView(VIEW_UNTERSCHRIFT);
                    return true;

                case VIEW_NACHKEHRTERMIN:
                    // Builds a signature result that only records a follow-up date. The exchange
                    // object is cast explicitly, so a value of another type throws; a null passes.
                    // The status NachkehrEintragen is the same one choice Id 3 maps to.
                    JALVORO.Engine.UnterschriftData uData = new JALVORO.Engine.UnterschriftData
                    {
                        Datum = DateTime.Now,
                        Nachtermin = (LorleVel.Termin)this.ExchangeObject,
                        Notiz = null,
                        ErledigungsStatus = LorleVel.UnitTypeDefs.ErledigungsStatus.NachkehrEintragen
                    };

                    // Posted under the current master view id as the ground view.
                    this.Dm.DmObjekt.PostUpdates(this.ViewIdMaster, uData);
                    return true;

                // After a measurement, the signature view opens in measurement mode.
                case AID_MESSUNG:
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                    this.SwitchView(VIEW_UNTERSCHRIFT);
                    return true;

                case VIEW_BACKUPGENERATOR:
                    this.SwitchView(VIEW_BACKUPGENERATOR);
                    return true;

                default:
                    // Unhandled view ids report false.
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Central setter for the processing mode. A few branches in InternalHandleAction and
        /// StartForResult write the field directly instead.
        /// </summary>
        private void SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart bart)
        {
            bearbeitungsart = bart;
        }

        /// <summary>
        /// Starts adding an entry on the given view: usually it prepares a new edit record in the
        /// matching data detail and opens its editor. Always returns true, even for view ids
        /// without a case.
        /// </summary>
        public bool DoAdd(int viewId, int subTypId)
        {
            switch (viewId)
            {
                case VIEW_MAIN:
                    // On the main view, adding means choosing a new list type.
                    this.SwitchView(VIEW_LISTTYPAUSWAHL);
                    break;

                case VIEW_KEHRUNG:
                    Dm.DmObjekt.DtLeistung.SetEditRecord();
                    // Passes VIEW_KEHRUNG as the caller id, so when the catalogue finishes DoNext
                    // returns to the service editor rather than the price editor.
                    this.HandleAction(VIEW_TARIFKATALOG, viewId);
                    break;

                case VIEW_BEFUND:
                    this.Dm.DmObjekt.DtBefund.SetEditRecord();
                    this.SwitchView(VIEW_BEFUNDAUSWAHL);
                    break;

                case VIEW_NOTIZ:
                    this.Dm.DmObjekt.DtNotiz.SetEditRecord();
                    this.SwitchView(VIEW_EDITNOTIZ);
                    break;

                case VIEW_FANG:
                    this.Dm.DmObjekt.DtFaenge.SetEditRecord();
                    this.SwitchView(VIEW_NEUER_FANG);
                    break;

                case VIEW_FEUER:
                    this.Dm.DmObjekt.DtAnlage.SetEditRecord();
                    this.SwitchView(VIEW_NEUES_FEUER);
                    break;

                case VIEW_PARTEI:
                    this.Dm.DmObjekt.DtPartei.SetEditRecord();
                    this.SwitchView(VIEW_EDITPARTEI);
                    break;

                case VIEW_INFO:
                    this.SwitchView(VIEW_EDITINFO);
                    break;

                case VIEW_TERMIN:
                    // A fresh appointment record is created before the appointment editor opens;
                    // special work below does the same.
                    this.Dm.DmObjekt.DtEvidenz.CreateNewRecord();
                    this.SwitchView(VIEW_EDITTERMIN);
                    break;

                case VIEW_MANGEL:
                    Dm.DmObjekt.DtMangel.SetEditRecord();
                    this.SwitchView(VIEW_MANGELKATALOG);
                    break;

                case VIEW_PREISE:
                    // The tariff is reset before a new price entry. The price detail may be
                    // absent, in which case no edit record is prepared.
                    Dm.DmObjekt.DtLeistung.Tarif = null;
                    Dm.DmObjekt.DtPreise?.SetEditRecord();
                    this.SwitchView(VIEW_EDITPREIS);
                    break;

                case VIEW_SONDERARBEITEN:
                    this.Dm.DmObjekt.DtEvidenz.CreateNewRecord();
                    this.SwitchView(VIEW_EDITTERMIN);
                    break;

                case VIEW_UEBERPRUEFUNG:
                    // Adding on the inspection view opens the defect catalogue, like adding on the
                    // defect view.
                    Dm.DmObjekt.DtMangel.SetEditRecord();
                    this.SwitchView(VIEW_MANGELKATALOG);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Deletes SelectedDetailRecord in the context of the given view id. Unlike DeleteDetail,
        /// the view id comes from the caller and not from the focus state.
        /// </summary>
        public void DoDelete(int viewId, int i)
        {
            this.Dm.DmObjekt.DeleteDetail(viewId, this.SelectedDetailRecord);
        }

        /// <summary>
        /// The worklist and statistics views both open the options view, and the main view opens
        /// settings. Any other view returns false.
        /// </summary>
        public bool DoOptions(int viewId, int subTypId)
        {
            if (viewId == VIEW_ARBEITSLISTE)
            {
                this.SwitchView(VIEW_OPTIONEN);
                return true;
            }
            else if (viewId == VIEW_STATISTIK)
            {
                this.SwitchView(VIEW_OPTIONEN);
                return true;
            }
            else if (viewId == VIEW_MAIN)
            {
                this.SwitchView(VIEW_SETTINGS);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Dispatches numbered actions. Cases that break fall through to the final true, so false
        /// comes only from the explicit returns, such as dialog results or a missing appointment.
        /// The global content holder supplies the calling view for result-based starts and receives
        /// defect content.
        /// </summary>
        protected override bool InternalHandleAction(int actionId, object actionParam, ref LorleVel.MVC.HandleActionResult actionResult)
        {
            MeldaVex.DBConnection.GlobalContentHolder contentHolder = BraneRa.SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance;
            switch (actionId)
            {
                case AID_ONPAUSE:
                    // Remembers the view being left, or 0 when the parameter is not an int.
                    this.lastViewId = actionParam as int? ?? 0;
                    // Here the parameter must be a boxed int, because it is unboxed directly.
                    // Leaving the main view writes the collected errors to file.
                    if ((int)actionParam == VIEW_MAIN)
                    {
                        BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.SaveToFile();
                    }
                    return true;

                case 313:
                    this.InvokeNotifyChange(actionId, null);
                    return true;

                case VIEW_AUSWAHL_ROUTE:
                    // The route dialog is disposed after use, and its dialog result is returned;
                    // with no view the result is false.
                    using (var view = this.ViewGenerator?.CreateView(this, VIEW_AUSWAHL_ROUTE))
                    {
                        bool diagRet = (view != null) ? view.ShowDlg() : false;
                        return diagRet;
                    }

                case AID_STOREOBJEKTPOOL:
                    using (var view = this.ViewGenerator?.CreateView(this, VIEW_STOREPOOL))
                    {
                        // Returns whether the pool-store dialog was confirmed; the view is
                        // disposed afterwards.
                        return view.ShowDlg();
                    }

                // The appointment dialog action does nothing and reports false.
                case AID_TERMINDLG:
                    return false;

                case VIEW_OBJEKTSUCHE:
                    var searchView = this.ViewGenerator?.CreateView(this, VIEW_OBJEKTSUCHE);
                    // The object search runs as a dialog, and its result becomes the action
                    // result.
                    return searchView.ShowDlg();

                case AID_MASTERVIEW_CHANGED:
                    // Before initialisation, the first master change opens the main view as a
                    // dialog and returns its result without storing a master id.
                    if (!this.isInitialized)
                    {
                        this.isInitialized = true;
                        var mainView = this.ViewGenerator?.CreateView(this, VIEW_MAIN);
                        return mainView.ShowDlg();
                    }
                    else
                    {
                        this.isInitialized = true;
                        // After initialisation the new master id is stored (0 if the parameter is
                        // not an int), and the detail id is reset because the old detail belongs
                        // to the previous master. Focus is left as it was.
                        this.viewIdMaster = actionParam is int ? (int)actionParam : 0;
                        this.viewIdDetail = 0;
                    }
                    break;

                case AID_DETAILVIEW_CHANGED:
                    // A detail id of 0 means the detail frame is empty, so focus goes back to the
                    // master.
                    this.viewIdDetail = actionParam is int ? (int)actionParam : 0;
                    if (this.ViewIdDetail == 0)
                        this.focusOnDetail = false;
                    break;

                case AID_FOCUSCHANGED:
                    // The parameter must be a boxed bool, because it is unboxed directly.
                    this.focusOnDetail = (bool)actionParam;
                    break;

                case AID_SWITCHTERMINTYP:
                    // Der Termin bei der Bearbeitung (Messung / Durchführung / Überprüfung)
                    this.currentTermin = actionParam as QuaneNo.Records.IRecTermin;
                    if (this.currentTermin == null)
                        return false;

                    // Example: type 4 gives UeberpruefungAufDemBuero, and type 7 gives
                    // Messung2Buero through the default branch.
                    switch (this.currentTermin?.Termintyp)
                    {
                        case 1:
                            this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                            break;

                        case 2:
                        case 4:
                            this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                            break;

                        case 3:
                            this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                            break;

                        default:
                            this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Messung2Buero);
                            break;
                    }
                    break;

                case AID_LOAD_CURRENT_RECORD:
                    // Replaces the record list, with null when the parameter has another type; the
                    // next detail-view action loads the object from it.
                    this.currentRecord = actionParam as QuaneNo.Records.RecordListe;
                    break;

                case AID_SETFORMULARTERMIN:
                    // Der Termin bei der Erledigung (Incass)
                    if (!(actionParam is MeldaVex.DBConnection.IRecTe terminIncass))
                        return false;
                    this.currentTermin = terminIncass;
                    // Form completion uses Ueberpruefung2Buero, which makes signature posting go
                    // through PostFormular.
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero);
                    break;

                case AID_POSTUNTERSCHRIFT:
                    {
                        // Chooses the view the signature result is posted under, based on the mode
                        // that led to the signature.
                        int groundView;
                        switch (this.Bearbeitungsart)
                        {
                            case LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos:
                                groundView = VIEW_BANKEINZUG;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero:
                                groundView = VIEW_KEHRUNG;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.KaminueberpruefungAufDemBuero:
                                groundView = VIEW_MANGEL;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero:
                                groundView = VIEW_UEBERPRUEFUNG;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero:
                                groundView = VIEW_MESSUNG;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.Messung2Buero:
                                groundView = VIEW_PREISE;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero:
                                // Form completion posts the form for the stored appointment
                                // instead of running PostUpdates.
                                return this.Dm.DmObjekt.PostFormular(currentTermin, actionParam as JALVORO.Engine.UnterschriftData);

                            default:
                                // Modes without their own case, such as Gasinspektion or MGruppen,
                                // post under the current master view.
                                groundView = ViewIdMaster;
                                break;
                        }

                        // A parameter that is not UnterschriftData reaches PostUpdates as null.
                        // The post result becomes the action result.
                        return this.Dm.DmObjekt.PostUpdates(groundView, actionParam as JALVORO.Engine.UnterschriftData);
                    }

                case VIEW_OBJEKT:
                case VIEW_FANG:
                case VIEW_FEUER:
                case VIEW_PARTEI:
                case VIEW_TERMIN:
                case VIEW_INFO:
                case VIEW_MANGEL:
                case VIEW_UEBERPRUEFUNG:
                case VIEW_BANKEINZUG:
                case VIEW_OBJEKTCLOSE:
                case VIEW_KEHRUNG:
                case VIEW_FOTOS:
                case VIEW_BEFUND:
                case VIEW_NOTIZ:
                    {
                        // Anzeige der Detaildaten
                        if (actionId == VIEW_BANKEINZUG)
                            this.bearbeitungsart = LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos;
                        if (actionId == VIEW_MANGEL)
                            this.bearbeitungsart = LorleVel.UnitTypeDefs.Bearbeitungsart.KaminueberpruefungAufDemBuero;
                        if (actionId == VIEW_FEUER)
                            this.Dm.DmObjekt.DtAnlage.SetFilterRecord();

                        if (actionId == VIEW_FOTOS)
                        {
                            this.ExchangeObject = actionParam;
                            this.ExchangeState = 1;
                        }

                        this.viewIdMaster = actionId;
                        // The object is reloaded from CurrentRecord each time a detail view is
                        // opened.
                        this.Dm.DmObjekt.GetObjekt(CurrentRecord);
                        this.SwitchView(actionId);
                    }
                    break;

                case VIEW_FOTODETAILS:
                    // The photo details view opens in Gasinspektion mode.
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Gasinspektion);
                    this.SwitchView(VIEW_FOTODETAILS);
                    break;

                case IMPORT_MESSGERAETEDATA:
                    // An empty device id only produces a message; the import still starts.
                    if (string.IsNullOrEmpty((string)actionParam))
                        this.DisplayMessage("Kein gültiges Messgerät ausgewählt!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Medium);

                    this.ExchangeObject = actionParam;
                    // The measurement data module becomes the used module before the import view
                    // starts. The Dm property keeps its own cached module.
                    this.DataProvider.UsedDataModul = this.DataProvider.GetDataModul("DataModulMessungen");
                    // The import is opened for a result with the holder's calling view as both
                    // context and return target, and the action id as the request code.
                    this.StartForResult(contentHolder.CallingView, contentHolder.CallingView, actionId, actionId, new Dictionary<string, object>());
                    break;

                case VIEW_NEUEMANGEL:
                    // A new record is created with the default selection and type 101. Its
                    // completion appointment then seeds the defect capture before the defect view
                    // opens in inspection mode.
                    this.Dm.DmObjekt.DtEvidenz.TeAuswahl = AlvaDor.Engine.DataDetailEvidenz.TypAuswahl.Default;
                    this.Dm.DmObjekt.DtEvidenz.CreateNewRecord(101);
                    QuaneNo.Records.RecordTerminErledigt termin = this.Dm.DmObjekt.DtEvidenz.GetDurchfuehrung(this.Dm.DmObjekt.DtEvidenz.GetEditRecord(), null);
                    this.Dm.DmObjekt.DtMangel.MangelerfassungAnlegen(termin);
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                    this.SwitchView(VIEW_MANGEL);
                    break;

                case DCID_REQUESTBEFUND:
                    // Requests a finding from the sync service using its Id; a parameter that is
                    // not a finding is ignored.
                    QuaneNo.Records.RecordBefund befund = actionParam as QuaneNo.Records.RecordBefund;
                    if (befund != null)
                        this.StartChimService(actionId, befund.Id);
                    break;

                case DCID_OPENBEFUND:
                    QuaneNo.Records.RecordBefund record = actionParam as QuaneNo.Records.RecordBefund;
                    // Only findings whose file exists are opened.
                    if (record != null && record.DateiVorhanden)
                    {
                        // Photo findings (art compared in upper case, so "foto" matches) show the
                        // photo view and skip the external open.
                        if (record.Art != null && record.Art.ToUpper().Equals("FOTO"))
                        {
                            this.SwitchView(VIEW_FOTOS);
                            break;
                        }

                        // Other files open externally. They are then marked as possibly modified
                        // and entered in the changed-finding list under the data path, so the
                        // change can be picked up later.
                        this.ViewGenerator?.StartExternal(actionId, record);
                        record.PossibleModified = true;
                        MeldaVex.DBLoader.HlpBefundListe.UpdateChangedBefundList(this.DevInfo.Config.DataPath, record.Name, record.File.FullName, record.Id, record.Objekt);
                    }
                    break;

                case VIEW_EDITPERSON:
                    // The user property value "N" forbids address changes. A missing property or
                    // any other value allows them.
                    var user = this.DevInfo.Config.GetUserProperty("MOBILE_ADR");
                    if (user != null && user.ToString().Equals("N"))
                    {
                        this.DisplayMessage("Adressänderung nicht möglich!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Medium);
                        return false;
                    }

                    this.ExchangeObject = actionParam;
                    this.SwitchView(VIEW_EDITPERSON);
                    break;

                case VIEW_EDITWUNSCHZEIT:
                    // The generator must return a view of this type, because the cast is explicit.
                    // The view is disposed at the end.
                    using (AlvaDor.Engine.IViewEditUhrzeit view = (AlvaDor.Engine.IViewEditUhrzeit) this.ViewGenerator?.CreateView(this, VIEW_EDITWUNSCHZEIT))
                    {
                        // The dialog is prepared with the first object record.
                        view.PrepareRecord(this.Dm.DmObjekt.DtObjekt.Objekt[0]);
                        if (view.ShowDlg())
                        {
                            short? actTime = null;
                            short? nextTime = null;
                            // Only when the dialog is confirmed are the current and next desired
                            // times read back, both possibly null, and saved.
                            view.GetNewTime(ref actTime, ref nextTime);
                            this.Dm.DmObjekt.DtObjekt.EditWunschUhrzeit(actTime, nextTime);
                        }
                    }
                    break;

                case VIEW_EDITTELEFON:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    break;

                case VIEW_MANGELKATALOG:
                    using (LorleVel.IViewBase view = this.ViewGenerator?.CreateView(this, VIEW_MANGELKATALOG))
                    {
                        return view.ShowDlg();
                    }

                case VIEW_TARIFKATALOG:
                    // Stores the caller id that DoNext reads when the catalogue finishes.
                    this.callerId = actionParam as int?;
                    this.SwitchView(VIEW_TARIFKATALOG);
                    break;

                case VIEW_EDITMANGEL:
                    this.SwitchView(actionId);
                    break;

                case VIEW_EDITINFO:
                    this.SwitchView(actionId);
                    break;

                case VIEW_UNTERSCHRIFTNOTIZ:
                    this.SwitchView(VIEW_UNTERSCHRIFTNOTIZ);
                    break;

                case VIEW_PREISE:
                    // Sweeping recalculates sweep prices with the flag set when the parameter is a
                    // boxed int 1 or 2. The other office modes recalculate the order. Any other
                    // mode, such as AuftragFotos, calculates nothing.
                    if (Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero)
                    {
                        this.Dm.DmObjekt.CalculateKehrPreise(2.Equals(actionParam) || 1.Equals(actionParam));
                    }
                    else if (Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero)
                    {
                        this.Dm.DmObjekt.CalculateAuftrag();
                    }
                    else if (Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero)
                    {
                        this.Dm.DmObjekt.CalculateAuftrag();
                    }
                    else if(Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.Messung2Buero)
                    {
                        this.Dm.DmObjekt.CalculateAuftrag();
                    }
                    else if (Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero)
                    {
                        this.Dm.DmObjekt.CalculateAuftrag();
                    }

                    // Only parameter 1 opens the price view here. Example: DoNext passes 0, so it
                    // opens the view itself.
                    if (1.Equals(actionParam))
                        this.SwitchView(VIEW_PREISE);
                    break;

                case VIEW_TELEFON:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    break;

                case VIEW_OBJEKTDETAILS:
                    this.SwitchView(VIEW_OBJEKT);
                    break;

                case SRV_SYNC:
                case SRV_MESSAGETOSYNC:
                    // Sync requests are passed on as a notification, not started directly here.
                    this.StartChimService(actionId, actionParam);
                    break;

                case VIEW_SMS:
                    // The SMS list is built from the given list parameters and the worklist's
                    // current list type before the SMS view opens.
                    this.Dm.DmArbeitsliste.DataSms.PrepareSmsListe(actionParam as AlvaDor.Engine.ListenParameter, this.Dm.DmArbeitsliste.Listentyp);
                    this.SwitchView(VIEW_SMS);
                    return true;

                case VIEW_KASSANDRO:
                    // Kassandro runs as a service with no parameter.
                    this.ViewGenerator?.StartService(VIEW_KASSANDRO, null);
                    return true;

                case AID_INVOKESMS:
                    this.ViewGenerator?.StartService(actionId, actionParam);
                    break;

                case AID_INVOKETELEFON:
                    this.ViewGenerator?.StartService(actionId, actionParam);
                    break;

                case VIEW_GOOGLEMAPS:
                    this.ViewGenerator?.StartService(actionId, actionParam);
                    break;

                case AID_MOVE_ALLEFT:
                    // Moves the data module's list selection to the left; AID_MOVE_ALRIGHT moves
                    // it to the right.
                    this.Dm.MoveListLeft();
                    break;

                case AID_MOVE_ALRIGHT:
                    this.Dm.MoveListRight();
                    break;

                case AID_MESSUNG:
                    // This and the following cases hand the parameter to the next view through
                    // ExchangeObject and then show that view.
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case FRMMESSUNG:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case AID_FEUERUNGSANLAGEDETAILS:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case AID_FRMDETAILS:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case VIEW_PDFMASTERAUSWAHL:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case VIEW_BEFUNDAUSWAHL:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case VIEW_ARBEITSLISTE:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case EMPTY_FRM:
                    // The view is created but not shown; it is handed back through ExchangeObject.
                    this.ExchangeObject = this.ViewGenerator?.CreateView(this, actionId);
                    return true;

                case SHOW_FRM:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case AID_SHOWMESSAGE:
                    // A null parameter is shown as a null message text.
                    this.ViewGenerator?.ShowMessage(actionParam != null ? actionParam.ToString() : null, "Nachricht", LorleVel.UnitTypeDefs.MessageTyp.Exclamation);
                    return true;

                case FRMADDMANGEL:
                case FRMEDITMANGEL:
                    this.ExchangeObject = actionParam;
                    // The defect content is kept in the global holder for the form. If the defect
                    // view model reports a current flex defect, the edit form opens; otherwise the
                    // form named by the action opens.
                    contentHolder.MangelInhalt = actionParam;
                    int groundId = CheckCurrentMangel() ? FRMEDITMANGEL : actionId;
                    // The request code stays the original action id. Example: FRMADDMANGEL with a
                    // current flex defect opens FRMEDITMANGEL but returns with request
                    // FRMADDMANGEL.
                    this.StartForResult(contentHolder.CallingView, contentHolder.CallingView,
                                        groundId, actionId, new Dictionary<string, object>());
                    return true;

                case 905:
                    (actionParam as MeldaVex.DBConnection.EditList)?.Post();
                    return true;

                case FRM_ADRESSBUCH:
                case FRM_PARTEI:
                case FRM_COMBOSUCHE:
                case FRM_KESA:
                case FRM_PERSON:
                    this.ExchangeObject = actionParam;
                    // The null-conditional short-circuits the whole chain, so without a generator
                    // neither CreateView nor Show runs.
                    this.ViewGenerator?.CreateView(this, actionId).Show();
                    return true;

                case AID_STATUSMESSAGE:
                    // Status messages are forwarded as change notifications carrying the
                    // parameter.
                    this.InvokeNotifyChange(AID_STATUSMESSAGE, actionParam);
                    return true;

                case AID_PARTEIENZUOBJEKT:
                    // Objekt ist aus der Tourliste
                    this.Dm.DmArbeitsliste.LoadParteienToObjekt(actionParam as QuaneNo.Records.RecordArbeitsliste);
                    return true;

                case 1107:
                    // Stores the parameter's text as the base object value, or null.
                    base.Objekt = actionParam != null ? actionParam.ToString() : null;
                    return true;

                case 801:
                    this.ViewGenerator?.StartAsyncTask(actionId, actionParam);
                    return true;
            }
            // Unhandled action ids and cases that break report true.
            return true;
        }

        // es wird geschaut ob es in den noch zu bearbeitenden Mängeln (Erledigung e.g.) ein Flex Mangel gibt
        private bool CheckCurrentMangel()
        {
            // Looks up the defect view model by id 10015. If it is missing or of another type,
            // there is no current defect.
            VmMaengel vm = this.GetViewModel(10015) as VmMaengel;
            return vm != null ? vm.PrepareCurrentMangel() : false;
        }

        /// <summary>
        /// Start an external activity
        /// </summary>
        public bool StartExternalActivity(object currentcontext, int viewId, Dictionary<string, object> intentParams, object uri = null)
        {
            // Always reports true, even when no intent could be created and nothing was shown.
            var intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
            intentView?.Show();
            return true;
        }

        /// <summary>
        /// Start an external activity for a result
        /// </summary>
        public bool StartForResult(object currentcontext, object returnTo, int viewId, int request,
                                   Dictionary<string, object> intentParams = null, object uri = null)
        {
            // Ids with a case open an intent for a result with the given request code and report
            // true even if no intent was created. Other ids do nothing and report false.
            LorleVel.IViewBase intentView = null;
            switch (viewId)
            {
                case VIEW_MANGEL:
                    // A defect view started for a result switches the mode to inspection before
                    // opening.
                    this.bearbeitungsart = LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero;
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case VIEW_UNTERSCHRIFT:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case VIEW_KASSANDRO:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case START_MRU4U:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case START_FOTO:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case VIEW_PDFMASTERAUSWAHL:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case FRMADDMANGEL:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case FRMEDITMANGEL:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case IMPORT_MESSGERAETEDATA:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case FRM_ADRESSBUCH:
                case FRM_PARTEI:
                case FRM_COMBOSUCHE:
                case FRM_KESA:
                case FRM_PERSON:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case SHOW_FRM:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case SEARCH_IMAGE:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;
            }
            return false;
        }

        public void OnResult(object activity, int requestCode, object resultCode, object data)
        {
            // Results are passed straight to the view generator, which decides what they mean.
            this.ViewGenerator?.OnResult(activity, requestCode, resultCode, data);
        }

        /// <summary>
        /// check, if the intent is handleable
        /// </summary>
        public int? CheckIntent(object currentcontext, int viewId, object uri = null)
        {
            // Returns null when there is no view generator.
            return this.ViewGenerator?.CheckIntent(currentcontext, viewId, uri);
        }

        private void StartChimService(int actionId, object actionParam)
        {
            try
            {
                // Sends the action id and record id as a tuple, with 0 when the parameter is not
                // an int. Example: (SRV_SYNC, 0) for a sync without a record.
                int recid = (actionParam as int?) ?? 0;
                this.InvokeNotifyChange(CTRL_MESSAGE_TO_SYNC, new Tuple<int, int>(actionId, recid));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Den ausgewählten Satz aus der Detail-Liste löschen
        /// oder falls noch nicht in der Liste, dann direkt löschen
        /// </summary>
        public void DeleteDetail(object selectedRecord)
        {
            // Deletes in the context of the focused frame. Unlike GetSelectedViewId there is no
            // fallback, so with focus on an empty detail frame the view id passed is 0.
            this.Dm.DmObjekt.DeleteDetail(this.FocusOnDetail ? this.ViewIdDetail : this.ViewIdMaster, selectedRecord);
        }
    }
}
