/*
 * Defines Android fragments that list and edit Termin, Befund, preview, SMS, object, Mangel and
 * Tarif records, plus two read-only text fragments. Each list subclass overrides hooks of
 * ListeBase or SearchListBase: GetViewId gives the view id, GetAdapter binds an adapter to rows
 * held under Ctrl.Dm, and the click, take or filter hooks turn a chosen row into a controller call
 * such as HandleAction, DoNext, DoEdit or StartForResult. Screens pass records to each other
 * through Ctrl.ExchangeObject, edit records on data tables and singletons. Data-change events
 * reload the adapters.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using BriteDor;
using WRM.MDView;
using AlvaDor.Engine;
using ActivityBase = AlvaDor.Views.ActivityBase;
using FragmentBase = AlvaDor.Views.FragmentBase;
using AlvaDor.Views.Helper;
using Enumerable = System.Linq.Enumerable;
using WRM.Controller;
using JALVORO.Controller;
using PDF.Engine;
using System.Collections.Generic;
using MeldaVex.PlattformExtensions;
using BraneRa;
using static Android.Views.View;

namespace AlvaDor.Views
{
    /// <summary>
    /// Base for appointment lists: binds AdapterTermine to the DtEvidenz table and adds a print
    /// command on rows.
    /// </summary>
    public class ListeTermineBase : ListeBase<IRecTermin>
    {

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmMissionTermin;
        }

        /// <summary>
        /// The adapter gets the whole DtEvidenz table, while ListeTermine passes TerminAuswahl as
        /// its row source.
        /// </summary>
        protected override IAdapterBase<IRecTermin> GetAdapter()
        {
            return new AdapterTermine(GetHostInfo(), Ctrl.Dm.DmObjekt.DtEvidenz, false);
        }

        /// <summary>
        /// The base row handling runs first. After that, this method acts only when the row command
        /// is TermineDrucken and the item is an IRecTermin; any other id ends after the base call.
        /// </summary>
        protected override void OnClickRowItem(object sender, GetRowItemEventArgs e)
        {
            base.OnClickRowItem(sender, e);
            if ((FormularId)e.Id == FormularId.TermineDrucken)
            {
                var termin = e.Item as IRecTermin;
                if (termin != null)
                {
                    // The print parameters limit the form choice to the appointment's own
                    // Formular. They also carry a Preferred map naming the TERMIN table and the
                    // appointment's Termintyp in its string form.
                    BefundParams parms = new BefundParams(Ctrl, termin) { FormularFilter = termin.Formular };
                    parms.Preferred = new Dictionary<string, string>
                                            {
                                                { "TABLE", "TERMIN" },
                                                { "TERMINTYP", termin.Termintyp.ToString() }
                                            };
                    // The print event goes to the controller before the form starts. The launcher
                    // receives the appointment and the object's master record, and the appointment
                    // is flagged through AuxilaryData once the launch has been started.
                    Ctrl.HandleAction((int)EreignisId.EvdTerminDrucken, termin);
                    FrmLauncher launcher = new FrmLauncher(Ctrl, Activity, false, new List<IRecBase> { termin, Ctrl.Dm.DmObjekt.MasterRecord });
                    launcher.StartFormular(termin.Formular, parms);
                    termin.AuxilaryData = true;
                }
            }
        }

    }

    /// <summary>
    /// Uses the same adapter and view id as ListeTermineBase and differs only in how it positions
    /// the list.
    /// </summary>
    public class ListeSonderarbeiten : ListeTermineBase
    {
        public static ListeSonderarbeiten NewInstance()
        {
            var frag = new ListeSonderarbeiten { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        #region StateHandling

        /// <summary>
        /// If the controller's selected detail record is an IRecTerminListe, the adapter moves to
        /// that list's Datum; with any other record nothing moves. The method returns false in both
        /// cases, whereas ListeBefund and ListePdfVorschau return true.
        /// </summary>
        protected override bool SelectFirstRec()
        {
            var terminliste = Ctrl.SelectedDetailRecord as IRecTerminListe;
            if (terminliste != null)
            {
                (Adapter as AdapterTermine)?.SetToCurrentDate(terminliste.Datum);
            }
            return false;
        }

        #endregion


        protected override int GetViewId()
        {
            return (int)FrmBase.FrmMissionTermin;
        }

        protected override IAdapterBase<IRecTermin> GetAdapter()
        {
            return new AdapterTermine(GetHostInfo(), Ctrl.Dm.DmObjekt.DtEvidenz, false);
        }
    }

    /// <summary>
    /// Appointment list on the FrmEvidenz view that shows only the TerminAuswahl rows of DtEvidenz.
    /// </summary>
    public class ListeTermine : ListeTermineBase
    {
        public static ListeTermine NewInstance()
        {
            var frag = new ListeTermine { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmEvidenz;
        }

        protected override IAdapterBase<IRecTermin> GetAdapter()
        {
            return new AdapterTermine(GetHostInfo(), Ctrl.Dm.DmObjekt.DtEvidenz, Ctrl.Dm.DmObjekt.DtEvidenz.TerminAuswahl, false);
        }

        #region DataEvents
        /// <summary>
        /// Every data change, whatever its ChangeId, reloads the adapter from TerminAuswahl, so the
        /// list follows what that selection holds at that moment.
        /// </summary>
        protected override void Dm_OnDataChange(object sender, DataChangeEventArgs e)
        {
            (Adapter as AdapterTermine)?.ReloadDataSet(Ctrl.Dm.DmObjekt.DtEvidenz.TerminAuswahl);
        }
        #endregion
    }



    /// <summary>
    /// Lists the EchteBefunde rows of DtBefund. Clicking a row opens its file or requests it, and a
    /// record created elsewhere is selected again after a reload.
    /// </summary>
    public class ListeBefund : ListeBase<RecordBefund>
    {
        /// <summary>
        /// Holds the record announced by an EvdDokumentAnlegen change until RefreshSelection
        /// selects it; null means nothing is pending.
        /// </summary>
        private RecordBefund createdBefund;
        public static ListeBefund NewInstance()
        {
            var frag = new ListeBefund { Arguments = new Bundle(), IsDetailFragment = false };
            return frag;
        }

        protected override bool SelectFirstRec()
        {
            return true;
        }

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmEigeneBefunde;
        }

        protected override IAdapterBase<RecordBefund> GetAdapter()
        {
            // The row click handler is attached to the adapter itself, so every adapter returned
            // by GetAdapter carries it.
            AdapterBefund adp = new AdapterBefund(GetHostInfo(), Ctrl.Dm.DmObjekt.DtBefund, Ctrl.Dm.DmObjekt.DtBefund.EchteBefunde, false);
            adp.OnClickRowItem += (sender, args) =>
            {
                RecordBefund befund = args.Item as RecordBefund;
                if (befund != null)
                {
                    // The clicked record becomes the table's edit record before the event is
                    // dispatched. ListePdfVorschau reads that same edit record to build its
                    // previews.
                    Ctrl.Dm.DmObjekt.DtBefund.SetEditRecord(befund);
                    // With no file on hand, the user is told the document was requested and
                    // EvdDokumentAnfordernOeffentlich is sent. With a file, the record is marked
                    // PossibleModified and EvdDokumentOeffnenOeffentlich is sent.
                    if (!befund.DateiVorhanden)
                    {
                        ("Dokument wurde angefordert!").ShowMessage("Info", UnitTypeDefs.MessageTyp.Info);
                    }
                    if(befund.DateiVorhanden)
                    {
                        befund.PossibleModified = true;
                    }
                    // The event goes out under the host activity's view id, so the activity must
                    // be an ActivityBase or the cast throws.
                    Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), befund.DateiVorhanden ? (int)EreignisId.EvdDokumentOeffnenOeffentlich :
                        (int)EreignisId.EvdDokumentAnfordernOeffentlich, befund);
                }
            } ;
            return adp;
        }

        /// <summary>
        /// First refreshes the adapter's selection. Only if a created record is pending does it
        /// find that record's position, clear the selection to -1 and select the position. It then
        /// drops the pending record, so later calls only refresh.
        /// </summary>
        public void RefreshSelection()
        {
            ((AdapterBefund)Adapter).RefreshSelection();
            if (createdBefund == null)
            {
                return;
            }
           int curPos = Adapter.GetItemPos(createdBefund);
           Adapter.SetSelectedPosition(-1, true);
           Adapter.SetSelectedPosition(curPos, true);
           createdBefund = null;
        }

        public RecordBefund GetSelection()
        {
            return (RecordBefund)Adapter.GetSelectedItem();
        }

        #region DataEvents
        /// <summary>
        /// Only EvdDokumentAnlegen is handled. The reload and the storing of the parameter are
        /// posted to the UI thread through the activity. A parameter that isn't a RecordBefund is
        /// stored as null, and RefreshSelection then only refreshes.
        /// </summary>
        protected override void Dm_OnDataChange(object sender, DataChangeEventArgs e)
        {
            if (e.ChangeId != (int)EreignisId.EvdDokumentAnlegen)
            {
                return;
            }
            Activity.RunOnUiThread(() =>
                {
                    RecordBefund befund = e.Parameter as RecordBefund;
                    Adapter.ReloadDataSet(Ctrl.Dm.DmObjekt.DtBefund.EchteBefunde);
                    createdBefund = befund;
                });
        }

        /// <summary>
        /// Gives the position to select once the current row is gone: the same position while rows
        /// follow it, otherwise the one before it. With 5 rows and the selection at 2, nextPos is
        /// 3, which is below 5, so 2 is returned, the slot the next row moves into. With the
        /// selection at 4, nextPos is 5, so Count - 2 = 3 is returned, the new last row. With a
        /// single row the result is -1.
        /// </summary>
        public int GetNextOneAfterDelete()
        {
            // Fix Item nach dem Löschen des aktuellen selektieren.
            int nextPos = Adapter.GetItemPos(GetSelection()) + 1;
            if (nextPos < Adapter.Count)
            {
                return nextPos - 1;
            }
            return Adapter.Count - 2;
        }

        /// <summary>
        /// The target position is worked out before the delete, while the selection still names the
        /// row being removed. The activity, which must be an ActBefund, performs the delete. The
        /// selection then goes to 0, the list reloads from EchteBefunde and the stored position is
        /// selected.
        /// </summary>
        public void DoDelete(object sender)
        {
            int next = GetNextOneAfterDelete();
            ((ActBefund)Activity).DoDelete(sender);
            Adapter.SetSelectedPosition(0, true);
            Adapter.ReloadDataSet(Ctrl.Dm.DmObjekt.DtBefund.EchteBefunde);
            Adapter.SetSelectedPosition(next, true);
        }
        #endregion
    }

    /// <summary>
    /// Shows the preview pages of the DtBefund edit record in the ListeBefundDetails layout.
    /// </summary>
    public class ListePdfVorschau : ListeBase<IPreview>
    {
        public static ListePdfVorschau NewInstance()
        {
            var frag = new ListePdfVorschau { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override bool SelectFirstRec()
        {
            return true;
        }

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmPdfVorschau; 
        }

        protected override string GetListenTitel()
        {
            return "Vorschau";
        }

        protected override int GetAdapterResource()
        {
            return Resource.Layout.ListeBefundDetails;
        }

        /// <summary>
        /// Without an edit record, the list uses the Previews of a new AndroidPreviewer instead of
        /// a record's.
        /// </summary>
        protected override IAdapterBase<IPreview> GetAdapter()
        {
            RecordBefund befund = Ctrl.Dm.DmObjekt.DtBefund.GetEditRecord();
            if (befund == null)
            {
                return new AdapterPdfVorschau(GetHostInfo(), new PDF.Parser.AndroidPreviewer().Previews, false);
            }
           return new AdapterPdfVorschau(GetHostInfo(), befund.Previews, false);
        }
    }



    /// <summary>
    /// SMS list of the Arbeitsliste data module, with a select-all box, a send button, a date
    /// filter spinner, and a call placed by clicking a row.
    /// </summary>
    public class ListeSms : ListeBase<RecordSms>
    {
        public static ListeSms NewInstance()
        {
            var frag = new ListeSms { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmSms;
        }

        /// <summary>
        /// After the base fills the view, each of the three optional controls found in the layout
        /// gets its handler, and a control missing from the layout is skipped. The row click
        /// handler is attached to the adapter on every call.
        /// </summary>
        protected override void FillView(View view)
        {
            base.FillView(view);
            Android.Widget.CheckBox chkAlle = view.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkAlle);
            if (chkAlle != null)
            {
                chkAlle.CheckedChange += CheckedChange;
            }

            Android.Widget.ImageButton sms = view.FindViewById<Android.Widget.ImageButton>(Resource.Id.btnSms);
            if (sms != null)
            {
                sms.Click += BtnClick;
            }
            // The spinner uses the platform's simple drop-down item layout and lists the strings
            // from GetDatumAuswahl in the order they are returned.
            Android.Widget.Spinner sp = view.FindViewById<Android.Widget.Spinner>(Resource.Id.spDatum);
            if (sp != null)
            {
                Android.Widget.ArrayAdapter<string> aas = new Android.Widget.ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem);
                FillDatumAuswahl(aas);
                sp.Adapter = aas;
                sp.ItemSelected += sp_ItemSelected;
            }
            Adapter.OnClickRowItem += Adapter_OnClickRowItem;
        }

        private void FillDatumAuswahl(Android.Widget.ArrayAdapter<string> aas)
        {
            var data = Adapter.GetDataModule() as DataDetailSms;
            if (data != null)
            {
                foreach (var item in data.GetDatumAuswahl())
                {
                    aas.Add(item);
                }
            }
        }

        /// <summary>
        /// The spinner position is passed straight to SetDatumFilter, so it names the intended date
        /// only while the entries keep the order GetDatumAuswahl returned. Nothing happens if the
        /// data module isn't a DataDetailSms.
        /// </summary>
        private void sp_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            (Adapter.GetDataModule() as DataDetailSms)?.SetDatumFilter(e.Position);
        }

        private void Adapter_OnClickRowItem(object sender, GetRowItemEventArgs e)
        {
            var record = e.Item as RecordSms;
            if (record != null)
            {
                Ctrl.Dm.DmArbeitsliste.DataSms.MakeCall(record);
            }
        }

        /// <summary>
        /// Dispatches EvdSmsSenden only when the built SMS has a phone number; with a null or empty
        /// Phone the click does nothing.
        /// </summary>
        private void BtnClick(object sender, System.EventArgs e)
        {
            Sms sms = Ctrl.Dm.DmArbeitsliste.DataSms.GetSms();
            if (!string.IsNullOrEmpty(sms.Phone))
            {
                Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)EreignisId.EvdSmsSenden, sms);
            }
        }

        private void CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            Ctrl.Dm.DmArbeitsliste.DataSms.CheckAllSms(e.IsChecked);
        }

        protected override int GetAdapterResource()
        {
            return Resource.Layout.ListeSms;
        }

        protected override IAdapterBase<RecordSms> GetAdapter()
        {
            return new AdpSms(GetHostInfo(), Ctrl.Dm.DmArbeitsliste.DataSms, Ctrl.Dm.DmArbeitsliste.Listentyp) { Takeable = false };
        }

    }



    /// <summary>
    /// Search list over DmSearch whose take action moves on from the FrmBefundvorlage view and
    /// closes the activity.
    /// </summary>
    public class ListeObjektAuswahl : SearchListBase<RecordArbeitsliste>
    {
        public static ListeObjektAuswahl NewInstance()
        {
            var frag = new ListeObjektAuswahl { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmBefundvorlage;
        }

        protected override IAdapterBase<RecordArbeitsliste> GetAdapter()
        {
            return new AdapterArbeitsliste(GetHostInfo(), Ctrl.Dm.DmSearch,
                Ctrl.Dm.DmArbeitsliste.Listentyp);
        }

        /// <summary>
        /// DoNext runs with step 0 before the activity finishes; the selected row itself is not
        /// passed on here.
        /// </summary>
        protected override void TakeCurrentSelection()
        {
            Ctrl.DoNext((int) FrmBase.FrmBefundvorlage, 0,false);
            Activity.Finish();
        }

        /// <summary>
        /// Each filter change replaces the adapter's rows with GetSearchList for the current text.
        /// </summary>
        protected override void ReloadAdapterFilter(string filterText)
        {
            ((AdapterArbeitsliste)Adapter).ReloadDataSet(Ctrl.Dm.DmSearch.GetSearchList(filterText));
        }

    }

    /// <summary>
    /// Quick-choice search list: the chosen object is added to the list selection and handed on
    /// through ExchangeObject, by either the take action or the ListeObjektBearbeiten row command.
    /// </summary>
    public class ListeObjektSuche : SearchListBase<RecordArbeitsliste>
    {
        public static ListeObjektSuche NewInstance()
        {
            var frag = new ListeObjektSuche { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmBeflistenschnellwahl;
        }

        protected override IAdapterBase<RecordArbeitsliste> GetAdapter()
        {
            return new AdapterArbeitsliste(GetHostInfo(), Ctrl.Dm.DmSearch,
                Ctrl.Dm.DmArbeitsliste.Listentyp){Takeable = true, AlwaysSelected = true};
        }

        /// <summary>
        /// If the selection is null or not a RecordArbeitsliste, ExchangeObject is left as it is,
        /// yet the activity still finishes and DoNext still runs with step 1. Finish comes before
        /// DoNext here, the reverse of ListeObjektAuswahl.
        /// </summary>
        protected override void TakeCurrentSelection()
        {
            var record = Adapter.GetSelectedItem() as RecordArbeitsliste;
            if (record != null)
            {
                Ctrl.ExchangeObject = Ctrl.Dm.AddListenAuswahl(record);
            }
            Activity.Finish();
            Ctrl.DoNext(GetViewId(), 1 ,false);
        }

        /// <summary>
        /// Only ListeObjektBearbeiten is handled and the base handler isn't called, so other row
        /// commands do nothing in this list. The handler repeats the take path and then sends the
        /// TimeChim message.
        /// </summary>
        protected override void OnClickRowItem(object sender, GetRowItemEventArgs e)
        {
            if ((Ereignis)e.Id == Ereignis.ListeObjektBearbeiten)
            {
                var record = e.Item as RecordArbeitsliste;
                if (record != null)
                {
                    Ctrl.ExchangeObject = Ctrl.Dm.AddListenAuswahl(record);
                }
                Activity.Finish();
                Ctrl.DoNext(GetViewId(), 1, false);
                SendTimeChimMessage();
            }
        }

        /// <summary>
        /// Sends a Start broadcast only when the device config has TimeChimDetected set to 1. It
        /// uses the first object's Objekt and the AnzBezeichnung of the DtLeistung edit record. Any
        /// exception, such as one from an empty Objekt array or a null edit record, goes to the
        /// ErrorCollector singleton instead of escaping the click.
        /// </summary>
        private void SendTimeChimMessage()
        {
            try
            {
                if (Ctrl.DevInfo.Config.TimeChimDetected == 1)
                {
                    Ctrl.SendTimeChimBroadcast(this,
                        Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Objekt,
                        "Start",
                        Ctrl.Dm.DmObjekt.DtLeistung.GetEditRecord().AnzBezeichnung,
                        "00000000-0000-0000-0000-000000000000");
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }


        protected override void ReloadAdapterFilter(string filterText)
        {
            ((AdapterArbeitsliste)Adapter).ReloadDataSet(Ctrl.Dm.DmSearch.GetSearchList(filterText));
        }

    }

    /// <summary>
    /// Defect catalogue over DtMangel's Mangelinhalt rows. A taken row is published, and the defect
    /// process view is then opened for editing.
    /// </summary>
    public class ListeMangelkatalog : SearchListBase<RecordMangelInhalt>
    {
        /// <summary>
        /// View id returned by GetViewId in place of a FrmBase member.
        /// </summary>
        private const int FrmMangelkatalog = 150;

        public static ListeMangelkatalog NewInstance()
        {
            var frag = new ListeMangelkatalog { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override string GetListenTitel()
        {
            return "Mängelkatalog";
        }

        #region StateHandling
        protected override int GetViewId()
        {
            return FrmMangelkatalog;
        }

        protected override IAdapterBase<RecordMangelInhalt> GetAdapter()
        {
            return new AdapterMangelauswahl(GetHostInfo(), Ctrl.Dm.DmObjekt.DtMangel.Mangelinhalt) { Takeable = true };
        }

        /// <summary>
        /// Without a selection a stop message is shown and the list stays open. Otherwise the
        /// record is stored in both ExchangeObject and GlobalContentHolder's MangelInhalt before
        /// DoEdit opens FrmMangelVorgang and the activity finishes.
        /// </summary>
        protected override void TakeCurrentSelection()
        {
            var record = Adapter.GetSelectedItem();
            if (record == null)
            {
                Ctrl.DisplayMessage("Kein Mangel ausgewählt!", "Fehler", UnitTypeDefs.MessageTyp.Stop);
                return;
            }
            Ctrl.ExchangeObject = record;
            SingletonProvider<GlobalContentHolder>.Instance.MangelInhalt = record;
            Ctrl.DoEdit((int)FrmBase.FrmMangelVorgang, 0);
            Activity.Finish();
        }


        /// <summary>
        /// IndexOfAny returns 0 only when the first character is a digit. So "12" or "3a" filter by
        /// number, while "a3" (index 1) or an empty text (index -1) filter by title. The filtered
        /// sequence is copied to a list before the reload.
        /// </summary>
        protected override void ReloadAdapterFilter(string filterText)
        {
            if (filterText.IndexOfAny(new [] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'}) == 0)
            {
                ((AdapterMangelauswahl)Adapter).ReloadDataSet(Enumerable.ToList(Ctrl.Dm.DmObjekt.DtMangel.MangelinhaltNrGefiltert(filterText)));
            }
            else
            {
                ((AdapterMangelauswahl)Adapter).ReloadDataSet(Enumerable.ToList(Ctrl.Dm.DmObjekt.DtMangel.MangelinhaltTitelGefiltert(filterText)));
            }
        }


        #endregion

    }


    /// <summary>
    /// Defect catalogue that filters its own array, taken from a list passed in ExchangeObject or
    /// from DtMangel's Mangelinhalt.
    /// </summary>
    public class ListeFrmMangelkatalog : SearchListBase<ValreVio.EMangelinhalt>
    {
        /// <summary>
        /// Filled by GetAdapter and read by both filter methods, so GetAdapter must have run before
        /// any filtering.
        /// </summary>
        private ValreVio.EMangelinhalt[] mangelListe;

        public static ListeFrmMangelkatalog NewInstance()
        {
            var frag = new ListeFrmMangelkatalog { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        protected override string GetListenTitel()
        {
            return "Mängelkatalog";
        }

        protected override int GetViewId()
        {
            return (int) FrmBase.FrmMaengelauswahl;
        }

        protected override IAdapterBase<ValreVio.EMangelinhalt> GetAdapter()
        {
            // Mit dieser Lösung ist sowohl die Datenvorhaltung als auch auch die Übergabe per "ExchangeObject" (hier) möglich.
            var exo = Ctrl.ExchangeObject as System.Collections.IList;
            // Any IList in ExchangeObject takes the place of the default rows. Every element must
            // be an EMangelinhalt, since Cast throws InvalidCastException at the first one that
            // isn't. ToArray builds a new array, so adding or removing items in the source list
            // later doesn't change this screen.
            mangelListe = exo == null  // Wenn keine andere Liste übergeben wurde, nimm default Maengelinhalte
                ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<ValreVio.EMangelinhalt>(Ctrl.Dm.DmObjekt.DtMangel.Mangelinhalt))
                : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<ValreVio.EMangelinhalt>(exo));
            return new AdpMangelauswahl(GetHostInfo(), mangelListe) { Takeable = true };
        }

        /// <summary>
        /// With a selection, the record becomes DtMangel's CurrentMangelInhalt and is wrapped in a
        /// MangelInhaltListModel. That model's record goes to NewMangel when the controller returns
        /// a VmMaengel. FrmEigenerMangel is then started for a result with FrmMaengelauswahl and an
        /// empty dictionary; unlike the other take actions, this one doesn't finish the activity.
        /// </summary>
        protected override void TakeCurrentSelection()
        {
            var record = Adapter.GetSelectedItem();
            if (record == null)
            {
                Ctrl.DisplayMessage("Kein Mangel ausgewählt!", "Fehler", UnitTypeDefs.MessageTyp.Stop);
                return;
            }
            Ctrl.Dm.DmObjekt.DtMangel.CurrentMangelInhalt = (ValreVio.EMangelinhalt) record;
            var me = new PDF.ViewModel.MangelInhaltListModel(Ctrl.Dm.DmObjekt.DtMangel.CurrentMangelInhalt);
            var vm = Ctrl.GetViewModel((int)WRM.MDViewModel.ViewModelId.ModelMaengel) as PDF.ViewModel.VmMaengel;
            vm?.NewMangel(me.GetRecord());
            Ctrl.StartForResult(Activity, Activity, (int)FrmBase.FrmEigenerMangel, (int)FrmBase.FrmMaengelauswahl, new Dictionary<string, object>(), null);
        }

        /// <summary>
        /// Uses the same digit-first rule as ListeMangelkatalog, but filters the local array
        /// through the two methods below.
        /// </summary>
        protected override void ReloadAdapterFilter(string filterText)
        {
            if (filterText.IndexOfAny(new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }) == 0)
            {
                ((AdpMangelauswahl)Adapter).ReloadDataSet(Enumerable.ToList(MangelinhaltNrGefiltert(filterText)));
            }
            else
            {
                ((AdpMangelauswahl)Adapter).ReloadDataSet(Enumerable.ToList(MangelinhaltTitelGefiltert(filterText)));
            }
        }


        /// <summary>
        /// A null or empty text returns the whole array. Otherwise the method keeps rows whose
        /// Nummer begins with the text, case-sensitively: "12" keeps "120" and "12.3" but not
        /// "312".
        /// </summary>
        IEnumerable<ValreVio.EMangelinhalt> MangelinhaltNrGefiltert(string filterText)
        {
            if (string.IsNullOrEmpty(filterText))
            {
                return mangelListe;
            }
            return Enumerable.Where(mangelListe, defaultEMangelinhalts => defaultEMangelinhalts.Nummer.StartsWith(filterText));
        }


        /// <summary>
        /// Compares lowercased strings, so "rost" matches a Titel "Rostschaden". When a filter text
        /// is given, rows with a null or empty Titel are dropped.
        /// </summary>
        IEnumerable<ValreVio.EMangelinhalt> MangelinhaltTitelGefiltert(string filterText)
        {
            if (string.IsNullOrEmpty(filterText))
            {
                return mangelListe;
            }
            return Enumerable
                .Where(mangelListe, defaultEMangelinhalts => !string.IsNullOrEmpty(defaultEMangelinhalts.Titel) && defaultEMangelinhalts.Titel.ToLower().Contains(filterText.ToLower()));
        }
    }



    /// <summary>
    /// Tariff picker over DtLeistung's Tarife; the chosen tariff is stored on DtLeistung before
    /// moving on.
    /// </summary>
    public class ListeTarife : SearchListBase<RecordTarif>
    {
        public static ListeTarife NewInstance()
        {
            var frag = new ListeTarife { Arguments = new Bundle(), IsDetailFragment = true };
            return frag;
        }

        #region StateHandling

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmListeTarife;
        }

        protected override string GetListenTitel()
        {
            return "Auswahl Tarife";
        }

        protected override IAdapterBase<RecordTarif> GetAdapter()
        {
            return new AdpKennungTarif(GetHostInfo(), Ctrl.Dm.DmObjekt.DtLeistung.Tarife) { Takeable = true };
        }

        /// <summary>
        /// Tarif is cleared before the selection is checked, so an empty selection leaves no tariff
        /// set rather than the previous one. The error message then keeps the list open.
        /// </summary>
        protected override void TakeCurrentSelection()
        {
            Ctrl.Dm.DmObjekt.DtLeistung.Tarif = null;
            var record = Adapter.GetSelectedItem() as RecordTarif;
            if (record == null)
            {
                Ctrl.DisplayMessage("Kein Tarif ausgewählt!", "Fehler", UnitTypeDefs.MessageTyp.Stop);
                return;
            }
            Ctrl.Dm.DmObjekt.DtLeistung.Tarif = record;
            Ctrl.DoNext((int)FrmBase.FrmListeTarife, 1, false);
            Activity.Finish();
        }

        /// <summary>
        /// Text starting with a digit filters by tariff number, and any other text filters by
        /// title, following the same rule as the defect catalogues.
        /// </summary>
        protected override void ReloadAdapterFilter(string filterText)
        {
            if (filterText.IndexOfAny(new[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'}) == 0)
            {
                ((AdpKennungTarif) Adapter).ReloadDataSet(Enumerable.ToList(Ctrl.Dm.DmObjekt.DtLeistung.TarifNrGefiltert(filterText)));
            }
            else
            {
                ((AdpKennungTarif) Adapter).ReloadDataSet(Enumerable.ToList(Ctrl.Dm.DmObjekt.DtLeistung.TarifTitelGefiltert(filterText)));
            }
        }

        #endregion
    }

    /// <summary>
    /// Shows the first object's Freitext, Vereinbarung and Mitarbeiternotiz, and shows them again
    /// whenever DtObjekt reports a data change.
    /// </summary>
    public class FragmentInfo : FragmentBase
    {
        /// <summary>
        /// Kept so that OnDetach removes the handler from the same DtObjekt it was added to.
        /// </summary>
        private DataModulObjekt dm;
        /// <summary>
        /// The inflated view, kept for DisplayText when it runs from the change event.
        /// </summary>
        private View vw;


        #region StateHandling
        /// <summary>
        /// The handler is attached only after dm is set. DisplayText then runs once, so the texts
        /// appear before any change arrives.
        /// </summary>
        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            vw = inflater.Inflate(Resource.Layout.FragmentInfo, container, false);
            ControllerMobile ctrl = ((IChimApplication)Activity.Application).GetController();
            this.dm = ctrl.Dm.DmObjekt;
            this.dm.DtObjekt.OnDataChange += DtTermin_OnDataChange;
            this.DisplayText();
            return vw;
        }

        /// <summary>
        /// Removing the handler here stops DtObjekt from calling into this fragment once it is
        /// detached.
        /// </summary>
        public override void OnDetach()
        {
            this.dm.DtObjekt.OnDataChange -= this.DtTermin_OnDataChange;
            base.OnDetach();
        }
        #endregion

        #region DataEvents
        private void DtTermin_OnDataChange(object sender, DataChangeEventArgs e)
        {
            this.DisplayText();
        }
        #endregion

        /// <summary>
        /// All three texts come from element 0 of Objekt, so the table must hold at least one
        /// object whenever this runs.
        /// </summary>
        private void DisplayText()
        {
            vw.FindViewById<Android.Widget.TextView>(Resource.Id.txInText).Text = this.dm.DtObjekt.Objekt[0].Freitext;
            vw.FindViewById<Android.Widget.TextView>(Resource.Id.txInVereinbarung).Text = this.dm.DtObjekt.Objekt[0].Vereinbarung;
            vw.FindViewById<Android.Widget.TextView>(Resource.Id.txInMitarbeiternotiz).Text = this.dm.DtObjekt.Objekt[0].Mitarbeiternotiz;
        }
    }


    #region FragmentMaengelauswahlDetail
    /// <summary>
    /// Detail pane for one defect catalogue entry, showing the number, content and suggestion
    /// stored in its argument bundle.
    /// </summary>
    public class FragmentMangelAuswahlDetail : FragmentBase
    {
        public string CurrentMangelNr => Arguments.GetString("current_mangelNr");

        protected override int GetViewId()
        {
            return (int)FrmBase.FrmMaengelauswahlDetail;
        }

        /// <summary>
        /// Stores the three strings under the keys current_mangelNr, current_inhalt and
        /// current_vorschlag; OnCreateView and CurrentMangelNr read them back by those keys.
        /// </summary>
        public static FragmentMangelAuswahlDetail NewInstance(string mangelNr, string inhalt, string vorschlag)
        {
            FragmentMangelAuswahlDetail fraginst = new FragmentMangelAuswahlDetail { Arguments = new Bundle(), IsDetailFragment = true };
            fraginst.Arguments.PutString("current_mangelNr", mangelNr);
            fraginst.Arguments.PutString("current_inhalt", inhalt);
            fraginst.Arguments.PutString("current_vorschlag", vorschlag);
            return fraginst;
        }

        /// <summary>
        /// With no container, nothing is inflated and null is returned; otherwise the three
        /// argument strings fill their text views.
        /// </summary>
        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (container == null)
            {
                return null;
            }
            View vw = inflater.Inflate(Resource.Layout.FragMangelAuswahl, container, false);
            vw.FindViewById<Android.Widget.TextView>(Resource.Id.txMdNummer).Text = CurrentMangelNr;
            vw.FindViewById<Android.Widget.TextView>(Resource.Id.txMdInhalt).Text = Arguments.GetString("current_inhalt");
            vw.FindViewById<Android.Widget.TextView>(Resource.Id.txMdVorschlag).Text = Arguments.GetString("current_vorschlag");
            return vw;
        }
    }
    #endregion
}
