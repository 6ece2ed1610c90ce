using System;
using System.Collections.Generic;
using PDF.ViewModel;

namespace JALVORO.Controller
{
    /// <summary>
    /// Controller to handle the mobile view
    /// </summary>
    public partial class ControllerMobile : ControllerMobileBase
    {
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

        private QuaneNo.Records.RecordListe currentRecord;

        private int? callerId;

        private MeldaVex.DBConnection.IRecTe currentTermin;

        private LorleVel.UnitTypeDefs.Bearbeitungsart bearbeitungsart;

        public ControllerMobile(MeldaVex.DBLoader.IDbPlattformAdapter pfAdapter, LorleVel.ViewGeneratorBase viewGen)
            : base(pfAdapter, viewGen)
        {
        }

        public AlvaDor.Engine.DataModul Dm
        {
            get
            {
                if (this.dm == null)
                    this.dm = this.DataProvider.GetDataModul("DataModul") as AlvaDor.Engine.DataModul;
                return this.dm;
            }
        }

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

        public bool FocusOnDetail
        {
            get { return this.focusOnDetail; }
        }

        public QuaneNo.Records.RecordListe CurrentRecord
        {
            get { return this.currentRecord; }
        }

        public object SelectedDetailRecord
        {
            get; set;
        }

        public LorleVel.UnitTypeDefs.Bearbeitungsart Bearbeitungsart
        {
            get { return this.bearbeitungsart; }
        }

        public List<MeldaVex.DBLoader.RecordKennung> GetAuswahlUnterschrift()
        {
            List<MeldaVex.DBLoader.RecordKennung> auswahlListe = this.InternalGetAuswahlUnterschrift();
            if (auswahlListe == null)
                return null;

            if (LorleVel.MhFunctions.GetVersionNumber("3.5.10") <= 20228)
                return auswahlListe;

            if (this.Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos)
                return auswahlListe;

            auswahlListe.Add(new MeldaVex.DBLoader.RecordKennung { Id = 6, Name = "Unterschrift + PDF" });
            return auswahlListe;
        }

        private List<MeldaVex.DBLoader.RecordKennung> InternalGetAuswahlUnterschrift()
        {
            switch (this.Bearbeitungsart)
            {
                case LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> kbKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Kehrversuch / Kunde nicht da" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 2, Name = "Kehrversuch mit Nachkehrtermin" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachkehrtermin eintragen" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Kunde unerledigt abschließen" });
                    kbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Kehrung verweigert" });
                    return kbKunde;
                case LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos:
                    List<MeldaVex.DBLoader.RecordKennung> kbFotos = new List<MeldaVex.DBLoader.RecordKennung>();
                    kbFotos.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    return kbFotos;
                case LorleVel.UnitTypeDefs.Bearbeitungsart.KaminueberpruefungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> kbueKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Nicht durchgeführt / Kunde nicht da" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Überprüfung unerledigt abschließen" });
                    kbueKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Überprüfung verweigert" });
                    return kbueKunde;
                case LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> mabKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Nicht durchgeführt  / Kunde nicht da" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Messung unerledigt abschließen" });
                    mabKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Messung verweigert" });
                    return mabKunde;
                case LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero:
                    List<MeldaVex.DBLoader.RecordKennung> ubKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Keine Überprüfung  / Kunde nicht da" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Kunde unerledigt abschließen" });
                    ubKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Überprüfung verweigert" });
                    return ubKunde;
                case LorleVel.UnitTypeDefs.Bearbeitungsart.Messung2Buero:
                    List<MeldaVex.DBLoader.RecordKennung> mbKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 1, Name = "Keine Durchführung  / Kunde nicht da" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 3, Name = "Nachtermin eintragen" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 4, Name = "Kunde unerledigt abschließen" });
                    mbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 5, Name = "Durchführung verweigert" });
                    return mbKunde;
                case LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero:
                    List<MeldaVex.DBLoader.RecordKennung> ubbKunde = new List<MeldaVex.DBLoader.RecordKennung>();
                    ubbKunde.Add(new MeldaVex.DBLoader.RecordKennung { Id = 0, Name = "Unterschrift" });
                    return ubbKunde;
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
            LorleVel.IViewBase uri = this.ViewGenerator?.CreateIntent(act, 409, new Dictionary<string, object>() {
                { "Objekt", objekt },
                { "Reason", reason },
                { "Code", type },
                { "Description", description }
                                    }, null);

            if (uri != null)
            {
                this.ViewGenerator?.SendBroadcast(act, uri);
            }
        }

        protected override LorleVel.IDataModulProvider CreateDataProvider(LorleVel.ControllerBase controllerBase)
        {
            return new MobileDataProvider(this);
        }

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
            this.isInitialized = true;

            BraneRa.ErrorCollector errorCollector = BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance;
            this.DevInfo.Config.PrepareStart();
            this.ViewGenerator?.RunApplication(this.DevInfo.DbLoader.IsPaired);
            this.HandleAction(313, null);
        }

        private void SwitchView(int nextViewId)
        {
            LorleVel.IViewBase nextView = this.ViewGenerator?.CreateView(this, nextViewId);
            nextView?.Show();
        }

        private int GetSelectedViewId()
        {
            if (!this.FocusOnDetail)
                return this.ViewIdMaster;

            return (this.ViewIdDetail != 0) ? this.ViewIdDetail : this.ViewIdMaster;
        }

        public bool DoNext(int viewId, int subTypId, bool isDetail = false)
        {
            switch (viewId)
            {
                case 160:
                    this.SwitchView(10);
                    return true;

                case 159:
                    this.SwitchView(159);
                    return true;

                case 11:
                    // Switch to ListenAuswahl
                    if (subTypId == 1)
                        Dm.AddListenAuswahl(Dm.GetAusfuehrenderName(), false);
                    else if (subTypId == 2)
                        this.SwitchView(13);
                    else if (subTypId == 3)
                        this.SwitchView(12);
                    else if (subTypId == 4)
                        this.SwitchView(14);
                    else if (subTypId == 5)
                        this.SwitchView(15);
                    else if (subTypId == 6)
                        this.SwitchView(16);
                    else if (subTypId == 7)
                        Dm.AddListenAuswahl(LorleVel.UnitTypeDefs.ListenTyp.MGruppen, null, 2, null, (short)System.DateTime.Now.Month, (short)System.DateTime.Now.Year, true);
                    else if (subTypId == 8)
                        this.SwitchView(154);
                    else if (subTypId == 9)
                        this.SwitchView(31);
                    else if (subTypId == 10)
                        this.SwitchView(19);
                    else if (subTypId == 11)
                        this.SwitchView(22);
                    else if (subTypId == 12)
                        Dm.AddFavouriteList();
                    break;

                case 154:
                    // Switch to ListenAuswahl
                    Dm.AddListenAuswahl(Dm.DmSearch.GetSearchList(), Dm.DmSearch.Suchtext);
                    return true;

                case 152:
                    if (this.callerId == 111)
                        this.SwitchView(111);
                    else if (this.callerId != 111)
                        this.SwitchView(108);
                    return true;

                case 164:
                    this.SwitchView(164);
                    return true;

                case 10:
                    if (Dm.CheckOptions())
                        this.SwitchView(30);
                    else
                        this.SwitchView(18);
                    return true;

                case 17:
                    this.SwitchView(30);
                    return true;

                case 213:
                    this.SwitchView(213);
                    break;

                case 201:
                    this.SwitchView(30);
                    return true;

                case 31:
                    this.SwitchView(subTypId == 1 ? 30 : 31);
                    return true;

                case 32:
                    // SMS an die Kunden der Liste, die die Arbeitsliste zeigt
                    return this.HandleAction(32, Dm.GetHauptAuswahl());

                case 163:
                    Dm.DmObjekt.DtLeistung.SetFilterRecord();
                    this.SwitchView(62);
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                    return true;

                case 30:
                case 50:
                case 80:
                    if (viewId != 80 && Dm.DmObjekt.DtNotiz.ContainsRelevantRecord())
                    {
                        // Die Notizen wurden zuletzt angezeigt und der Kunde hat noch relevante Notizen, 
                        // daher wird wieder die Notizen view angezeigt
                        this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KundendatenEditierenUnerledigt);
                        this.SwitchView(80);
                        return true;
                    }

                    Dm.DmObjekt.DtLeistung.SetFilterRecord();
                    var viewTyp = this.DevInfo.Config.AndroidSettings.Listentyp;
                    if (viewTyp == 9)
                        viewTyp = 1;
                    if (subTypId == 4)
                        this.HandleAction(58, null);
                    else if (subTypId != 2 && (viewTyp <= 1) ^ subTypId == 1)
                    {
                        this.SwitchView(62);
                        this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                    }
                    else
                    {
                        this.SwitchView(68);
                        this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                    }
                    return true;

                case 62:
                    if (subTypId == 4)
                        return this.HandleAction(58, null);
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero);
                    var tarif = Dm.DmObjekt.DtKunde.Kunde[0]?.Zahlungsart;
                    if (tarif == 2 && (this.DevInfo.Config.AndroidSettings.ShowPreise || this.DevInfo.Config.AndroidSettings.NurLieferscheine))
                        this.HandleAction(75, 1);
                    else
                    {
                        if (this.ViewIdDetail == 56)
                            this.SwitchView(62);
                        else
                        {
                            this.StartForResult(this.ExchangeObject, this.ExchangeObject, 56, 706, null);
                            this.ExchangeObject = null;
                        }
                    }
                   
                    return true;

                case 75:
                    this.SwitchView(56);
                    return true;

                case 64:
                    this.SwitchView(65);
                    return true;

                case 52:
                    if (this.SelectedDetailRecord == null)
                        return false;
                    this.Dm.DmObjekt.DtAnlage.SetEditRecord(this.SelectedDetailRecord as QuaneNo.Records.Anlage.EntityEnhanced.RecordKessel);
                    Dm.DmObjekt.DtAnlage.CreateEmission();
                    this.SwitchView(702);
                    return true;

                case 51:
                    this.SwitchView(52);
                    return true;

                case 53:
                    this.SwitchView(52);
                    return true;

                case 57:
                    this.SwitchView(56);
                    return true;

                case 59:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                    this.SwitchView(57);
                    return true;

                case 69:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                    this.SwitchView(702);
                    return true;
                case 70:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                    this.SwitchView(56);
                    return true;
                case 71:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Gasinspektion);
                    this.SwitchView(166);
                    return true;
                case 72:
                    SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MGruppen);
                    this.SwitchView(73);
                    return true;

                case 54:
                case 63:
                case 68:
                    {
                        if (this.currentTermin == null)
                        {
                            this.DisplayMessage("Bitte vorher Termin auswählen!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Exclamation);
                            return false;
                        }

                        if (this.Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero)
                        {
                            this.HandleAction(75, 0);
                            this.SwitchView(75);
                            return true;
                        }

                        if (this.currentTermin is MeldaVex.DBConnection.IRecTerminErledigt)
                        {
                            this.SwitchView(65);
                            return true;
                        }

                        switch (this.currentTermin.Termintyp)
                        {
                            case 1: // Termin = Kehrtermin
                                this.Dm.DmObjekt.DtLeistung.SetFilterRecord(this.currentTermin);
                                this.SwitchView(62);

                                break;
                            case 2: // Kontrolltermin
                            case 4: // Pflichtkontrolletermin
                                this.SwitchView(59);
                                break;
                            case 3: // Geräteüberprüfung
                                this.Dm.DmObjekt.DtAnlage.SetFilterRecord(this.currentTermin);
                                this.SwitchView(52);
                                break;
                            default:
                                {
                                    this.HandleAction(75, 0);
                                    this.SwitchView(75);
                                }
                                break;
                        }

                        return true;
                    }

                case 56:
                    if (subTypId == 2)
                        this.SwitchView(200);
                    if (subTypId == 164)
                        this.SwitchView(164);

                    return true;

                case 60:
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos);
                    this.SwitchView(56);
                    return true;

                case 200:
                    JALVORO.Engine.UnterschriftData uData = new JALVORO.Engine.UnterschriftData
                    {
                        Datum = DateTime.Now,
                        Nachtermin = (LorleVel.Termin)this.ExchangeObject,
                        Notiz = null,
                        ErledigungsStatus = LorleVel.UnitTypeDefs.ErledigungsStatus.NachkehrEintragen
                    };

                    this.Dm.DmObjekt.PostUpdates(this.ViewIdMaster, uData);
                    return true;

                case 702:
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero);
                    this.SwitchView(56);
                    return true;

                case 172:
                    this.SwitchView(172);
                    return true;

                default:
                    return false;
            }
            return false;
        }

        private void SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart bart)
        {
            bearbeitungsart = bart;
        }

        public bool DoAdd(int viewId, int subTypId)
        {
            switch (viewId)
            {
                case 10:
                    this.SwitchView(11);
                    break;

                case 62:
                    Dm.DmObjekt.DtLeistung.SetEditRecord();
                    this.HandleAction(152, viewId);
                    break;

                case 72:
                    this.Dm.DmObjekt.DtBefund.SetEditRecord();
                    this.SwitchView(164);
                    break;

                case 80:
                    this.Dm.DmObjekt.DtNotiz.SetEditRecord();
                    this.SwitchView(114);
                    break;

                case 51:
                    this.Dm.DmObjekt.DtFaenge.SetEditRecord();
                    this.SwitchView(81);
                    break;

                case 52:
                    this.Dm.DmObjekt.DtAnlage.SetEditRecord();
                    this.SwitchView(78);
                    break;

                case 53:
                    this.Dm.DmObjekt.DtPartei.SetEditRecord();
                    this.SwitchView(109);
                    break;

                case 55:
                    this.SwitchView(107);
                    break;

                case 54:
                    this.Dm.DmObjekt.DtEvidenz.CreateNewRecord();
                    this.SwitchView(101);
                    break;

                case 57:
                    Dm.DmObjekt.DtMangel.SetEditRecord();
                    this.SwitchView(150);
                    break;

                case 75:
                    Dm.DmObjekt.DtLeistung.Tarif = null;
                    Dm.DmObjekt.DtPreise?.SetEditRecord();
                    this.SwitchView(111);
                    break;

                case 68:
                    this.Dm.DmObjekt.DtEvidenz.CreateNewRecord();
                    this.SwitchView(101);
                    break;

                case 59:
                    Dm.DmObjekt.DtMangel.SetEditRecord();
                    this.SwitchView(150);
                    break;
            }
            return true;
        }

        public void DoDelete(int viewId, int i)
        {
            this.Dm.DmObjekt.DeleteDetail(viewId, this.SelectedDetailRecord);
        }

        public bool DoOptions(int viewId, int subTypId)
        {
            if (viewId == 30)
            {
                this.SwitchView(17);
                return true;
            }
            else if (viewId == 33)
            {
                this.SwitchView(17);
                return true;
            }
            else if (viewId == 10)
            {
                this.SwitchView(18);
                return true;
            }

            return false;
        }

        protected override bool InternalHandleAction(int actionId, object actionParam, ref LorleVel.MVC.HandleActionResult actionResult)
        {
            MeldaVex.DBConnection.GlobalContentHolder contentHolder = BraneRa.SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance;
            switch (actionId)
            {
                case 157:
                    this.lastViewId = actionParam as int? ?? 0;
                    if ((int)actionParam == 10)
                    {
                        BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.SaveToFile();
                    }
                    return true;

                case 313:
                    this.InvokeNotifyChange(actionId, null);
                    return true;

                case 20:
                    using (var view = this.ViewGenerator?.CreateView(this, 20))
                    {
                        bool diagRet = (view != null) ? view.ShowDlg() : false;
                        return diagRet;
                    }

                case 202:
                    using (var view = this.ViewGenerator?.CreateView(this, 153))
                    {
                        return view.ShowDlg();
                    }

                case 204:
                    return false;

                case 154:
                    var searchView = this.ViewGenerator?.CreateView(this, 154);
                    return searchView.ShowDlg();

                case 205:
                    if (!this.isInitialized)
                    {
                        this.isInitialized = true;
                        var mainView = this.ViewGenerator?.CreateView(this, 10);
                        return mainView.ShowDlg();
                    }
                    else
                    {
                        this.isInitialized = true;
                        this.viewIdMaster = actionParam is int ? (int)actionParam : 0;
                        this.viewIdDetail = 0;
                    }
                    break;

                case 206:
                    this.viewIdDetail = actionParam is int ? (int)actionParam : 0;
                    if (this.ViewIdDetail == 0)
                        this.focusOnDetail = false;
                    break;

                case 207:
                    this.focusOnDetail = (bool)actionParam;
                    break;

                case 214:
                    // Der Termin bei der Bearbeitung (Messung / Durchführung / Überprüfung)
                    this.currentTermin = actionParam as QuaneNo.Records.IRecTermin;
                    if (this.currentTermin == null)
                        return false;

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

                case 217:
                    this.currentRecord = actionParam as QuaneNo.Records.RecordListe;
                    break;

                case 215:
                    // Der Termin bei der Erledigung (Incass)
                    if (!(actionParam is MeldaVex.DBConnection.IRecTe terminIncass))
                        return false;
                    this.currentTermin = terminIncass;
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero);
                    break;

                case 201:
                    {
                        int groundView;
                        switch (this.Bearbeitungsart)
                        {
                            case LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos:
                                groundView = 60;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.KehrungAufDemBuero:
                                groundView = 62;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.KaminueberpruefungAufDemBuero:
                                groundView = 57;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero:
                                groundView = 59;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.MessungAufDemBuero:
                                groundView = 69;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.Messung2Buero:
                                groundView = 75;
                                break;

                            case LorleVel.UnitTypeDefs.Bearbeitungsart.Ueberpruefung2Buero:
                                return this.Dm.DmObjekt.PostFormular(currentTermin, actionParam as JALVORO.Engine.UnterschriftData);

                            default:
                                groundView = ViewIdMaster;
                                break;
                        }

                        return this.Dm.DmObjekt.PostUpdates(groundView, actionParam as JALVORO.Engine.UnterschriftData);
                    }

                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 57:
                case 59:
                case 60:
                case 61:
                case 62:
                case 71:
                case 72:
                case 80:
                    {
                        // Anzeige der Detaildaten
                        if (actionId == 60)
                            this.bearbeitungsart = LorleVel.UnitTypeDefs.Bearbeitungsart.AuftragFotos;
                        if (actionId == 57)
                            this.bearbeitungsart = LorleVel.UnitTypeDefs.Bearbeitungsart.KaminueberpruefungAufDemBuero;
                        if (actionId == 52)
                            this.Dm.DmObjekt.DtAnlage.SetFilterRecord();

                        if (actionId == 71)
                        {
                            this.ExchangeObject = actionParam;
                            this.ExchangeState = 1;
                        }

                        this.viewIdMaster = actionId;
                        this.Dm.DmObjekt.GetObjekt((QuaneNo.Records.IRecMaster)this.CurrentRecord);
                        this.SwitchView(actionId);
                    }
                    break;

                case 166:
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.Gasinspektion);
                    this.SwitchView(166);
                    break;

                case 907:
                    if (string.IsNullOrEmpty((string)actionParam))
                        this.DisplayMessage("Kein gültiges Messgerät ausgewählt!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Medium);

                    this.ExchangeObject = actionParam;
                    this.DataProvider.UsedDataModul = this.DataProvider.GetDataModul("DataModulMessungen");
                    this.StartForResult(contentHolder.CallingView, contentHolder.CallingView, actionId, actionId, new Dictionary<string, object>());
                    break;

                case 58:
                    this.Dm.DmObjekt.DtEvidenz.TeAuswahl = AlvaDor.Engine.DataDetailEvidenz.TypAuswahl.Default;
                    this.Dm.DmObjekt.DtEvidenz.CreateNewRecord((short)101);
                    QuaneNo.Records.RecordTerminErledigt termin = this.Dm.DmObjekt.DtEvidenz.GetDurchfuehrung(this.Dm.DmObjekt.DtEvidenz.GetEditRecord(), null);
                    this.Dm.DmObjekt.DtMangel.MangelerfassungAnlegen(termin);
                    this.SetBearbeitungsArt(LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero);
                    this.SwitchView(57);
                    break;

                case 521:
                    QuaneNo.Records.RecordBefund befund = actionParam as QuaneNo.Records.RecordBefund;
                    if (befund != null)
                        this.StartChimService(actionId, befund.Id);
                    break;

                case 522:
                    QuaneNo.Records.RecordBefund record = actionParam as QuaneNo.Records.RecordBefund;
                    if (record != null && record.DateiVorhanden)
                    {
                        if (record.Art != null && record.Art.ToUpper().Equals("FOTO"))
                        {
                            this.SwitchView(71);
                            break;
                        }

                        this.ViewGenerator?.StartExternal(actionId, record);
                        record.PossibleModified = true;
                        MeldaVex.DBLoader.HlpBefundListe.UpdateChangedBefundList(this.DevInfo.Config.DataPath, record.Name, record.File.FullName, record.Id, record.Objekt);
                    }
                    break;

                case 110:
                    var user = this.DevInfo.Config.GetUserProperty("MOBILE_ADR");
                    if (user != null && user.ToString().Equals("N"))
                    {
                        this.DisplayMessage("Adressänderung nicht möglich!", "Fehler", LorleVel.UnitTypeDefs.MessageTyp.Medium);
                        return false;
                    }

                    this.ExchangeObject = actionParam;
                    this.SwitchView(110);
                    break;

                case 103:
                    using (AlvaDor.Engine.IViewEditUhrzeit view = (AlvaDor.Engine.IViewEditUhrzeit) this.ViewGenerator?.CreateView(this, 103))
                    {
                        view.PrepareRecord(this.Dm.DmObjekt.DtObjekt.Objekt[0]);
                        if (view.ShowDlg())
                        {
                            short? actTime = null;
                            short? nextTime = null;
                            view.GetNewTime(ref actTime, ref nextTime);
                            this.Dm.DmObjekt.DtObjekt.EditWunschUhrzeit(actTime, nextTime);
                        }
                    }
                    break;

                case 104:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    break;

                case 150:
                    using (LorleVel.IViewBase view = this.ViewGenerator?.CreateView(this, 150))
                    {
                        return view.ShowDlg();
                    }

                case 152:
                    this.callerId = actionParam as int?;
                    this.SwitchView(152);
                    break;

                case 102:
                    this.SwitchView(actionId);
                    break;

                case 107:
                    this.SwitchView(actionId);
                    break;

                case 156:
                    this.SwitchView(156);
                    break;

                case 75:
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

                    if (1.Equals(actionParam))
                        this.SwitchView(75);
                    break;

                case 155:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    break;

                case 74:
                    this.SwitchView(50);
                    break;

                case 312:
                case 360:
                    this.StartChimService(actionId, actionParam);
                    break;

                case 32:
                    this.Dm.DmArbeitsliste.DataSms.PrepareSmsListe(actionParam as AlvaDor.Engine.ListenParameter, this.Dm.DmArbeitsliste.Listentyp);
                    this.SwitchView(32);
                    return true;

                case 76:
                    this.ViewGenerator?.StartService(76, null);
                    return true;

                case 209:
                    this.ViewGenerator?.StartService(actionId, actionParam);
                    break;

                case 210:
                    this.ViewGenerator?.StartService(actionId, actionParam);
                    break;

                case 112:
                    this.ViewGenerator?.StartService(actionId, actionParam);
                    break;

                case 211:
                    this.Dm.MoveListLeft();
                    break;

                case 212:
                    this.Dm.MoveListRight();
                    break;

                case 702:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 908:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 703:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 800:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 165:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 164:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 30:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 900:
                    this.ExchangeObject = this.ViewGenerator?.CreateView(this, actionId);
                    return true;

                case 901:
                    this.ExchangeObject = actionParam;
                    this.SwitchView(actionId);
                    return true;

                case 3:
                    this.ViewGenerator?.ShowMessage(actionParam != null ? actionParam.ToString() : null, "Nachricht", LorleVel.UnitTypeDefs.MessageTyp.Exclamation);
                    return true;

                case 903:
                case 904:
                    this.ExchangeObject = actionParam;
                    contentHolder.MangelInhalt = actionParam;
                    int groundId = CheckCurrentMangel() ? 904 : actionId;
                    this.StartForResult(contentHolder.CallingView, contentHolder.CallingView,
                                        groundId, actionId, new Dictionary<string, object>());
                    return true;

                case 905:
                    (actionParam as MeldaVex.DBConnection.EditList)?.Post();
                    return true;

                case 909:
                case 910:
                case 911:
                case 912:
                case 913:
                    this.ExchangeObject = actionParam;
                    this.ViewGenerator?.CreateView(this, actionId).Show();
                    return true;

                case 4:
                    this.InvokeNotifyChange(4, actionParam);
                    return true;

                case 167:
                    // Objekt ist aus der Tourliste
                    this.Dm.DmArbeitsliste.LoadParteienToObjekt(actionParam as QuaneNo.Records.RecordArbeitsliste);
                    return true;

                case 1107:
                    base.Objekt = actionParam != null ? actionParam.ToString() : null;
                    return true;

                case 801:
                    this.ViewGenerator?.StartAsyncTask(actionId, actionParam);
                    return true;
            }
            return true;
        }

        // es wird geschaut ob es in den noch zu bearbeitenden Mängeln (Erledigung e.g.) ein Flex Mangel gibt
        private bool CheckCurrentMangel()
        {
            VmMaengel vm = this.GetViewModel(10015) as VmMaengel;
            return vm != null ? vm.PrepareCurrentMangel() : false;
        }

        /// <summary>
        /// Start an external activity
        /// </summary>
        public bool StartExternalActivity(object currentcontext, int viewId, Dictionary<string, object> intentParams, object uri = null)
        {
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
            LorleVel.IViewBase intentView = null;
            switch (viewId)
            {
                case 57:
                    this.bearbeitungsart = LorleVel.UnitTypeDefs.Bearbeitungsart.UeberpruefungAufDemBuero;
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 56:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 76:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 401:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 405:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 165:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 903:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 904:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 907:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 909:
                case 910:
                case 911:
                case 912:
                case 913:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 901:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;

                case 406:
                    intentView = this.ViewGenerator?.CreateIntent(currentcontext, viewId, intentParams, uri);
                    intentView?.ShowForResult(returnTo, request);
                    return true;
            }
            return false;
        }

        public void OnResult(object activity, int requestCode, object resultCode, object data)
        {
            this.ViewGenerator?.OnResult(activity, requestCode, resultCode, data);
        }

        /// <summary>
        /// check, if the intent is handleable
        /// </summary>
        public int? CheckIntent(object currentcontext, int viewId, object uri = null)
        {
            return this.ViewGenerator?.CheckIntent(currentcontext, viewId, uri);
        }

        private void StartChimService(int actionId, object actionParam)
        {
            try
            {
                int recid = (actionParam as int?) ?? 0;
                this.InvokeNotifyChange(365, new Tuple<int, int>(actionId, recid));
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
            this.Dm.DmObjekt.DeleteDetail(this.FocusOnDetail ? this.ViewIdDetail : this.ViewIdMaster, selectedRecord);
        }
    }
}
