/*
 * Shared base for appointment lists that fills the detail pane for the selected record and handles
 * the next step. ShowDetails sets the selected record as the edit record in DtEvidenz and sends
 * the appointment-type action to the controller. On a dual-pane layout it then shows a fragment
 * chosen by record type: execution data for a done appointment, a fragment picked by Termintyp for
 * a RecTermin, and an empty pane when no record is selected. DoOnNext may first open the
 * appointment's form file once per record; otherwise, or if that throws, the controller's next
 * step runs.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using FAB = AndroidX.AppCompat.Widget.AppCompatImageButton;
using AlvaDor.Views.Helper;
using JALVORO.Engine;
using JALVORO.Controller;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.DBConnection;
using BraneRa;
using LorleVel;
using static LorleVel.ControllerBase;

namespace AlvaDor.Views
{
    [Activity(Label = "Termine", Icon = "@drawable/icon")]
    public class ActTermineBasis : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_TERMIN;
        }
        protected override void Ctrl_OnNotifyChange(object sender, NotifyChangeEventArgs e)
        {
            base.Ctrl_OnNotifyChange(sender, e);

            switch (e.ChangeId)
            {
                case 509:
                    // Aus der Termin absagen Aktion geht die Kontrolle an diese Klasse zurück, aber der
                    //Termin existiert nicht mehr.
                    Ctrl.SelectedDetailRecord = null;
                    // Because the selection was cleared just before, ShowDetails takes the
                    // no-record branch and shows the empty fragment on dual pane.
                    ShowDetails(false, null);
                    break;
            }
        }

        //Detailanzeige: Terminkommentar oder Bearbeitungsdaten für einen einzelnen Termin ...
        protected override void ShowDetails(bool isSelected, Object selectedItem)
        {
            // The done-record check comes first, so it takes precedence over the RecTermin branch.
            RecordTerminErledigt termin = Ctrl.SelectedDetailRecord as RecordTerminErledigt;
            RecTermin liste = Ctrl.SelectedDetailRecord as RecTermin;

            try
            {
                if (termin != null)
                {
                    Ctrl.Dm.DmObjekt.DtEvidenz.SetEditRecord(termin);

                    if (IsDualPane)
                    {
                        FragmentDurchgefuehrterTermin frgDetail = FragmentDurchgefuehrterTermin.NewInstance();
                        SwitchDetailsFragment(Resource.Id.details, frgDetail);
                    }

                    // The type switch action is sent in both layouts; only the fragment change
                    // depends on IsDualPane.
                    Ctrl.HandleAction(UnitTypeDefs.AID_SWITCHTERMINTYP, termin);
                }

                else if (liste != null)
                {
                    Ctrl.Dm.DmObjekt.DtEvidenz.SetEditRecord(liste);
                    Ctrl.HandleAction(UnitTypeDefs.AID_SWITCHTERMINTYP, liste);

                    // For example, Termintyp 3 first sets the RecTermin as filter record of
                    // DtAnlage and then shows the measurement fragment. Types 2 and 4 share the
                    // check fragment. Any other value, such as 0, runs CalculateAuftrag and then
                    // shows the order fragment.
                    switch (liste.Termintyp)
                    {
                        case 1: // hier sollen die Leistungen angezeigt werden ...
                            if (IsDualPane)
                            {
                                ListeLeistung frgLeistung = ListeLeistung.NewInstance();
                                SwitchDetailsFragment(Resource.Id.details, frgLeistung);
                            }

                            break;

                        case 3: // hier soll die Durchführungsdaten angezeigt werden ...
                            if (IsDualPane)
                            {
                                Ctrl.Dm.DmObjekt.DtAnlage.SetFilterRecord(liste);
                                FragmentMessung frgMessung = FragmentMessung.NewInstance();
                                SwitchDetailsFragment(Resource.Id.details, frgMessung);
                            }

                            break;

                        case 2: // bei Überprüfung soll auch Mangeleingabe starten ...
                        case 4:
                            if (IsDualPane)
                            {
                                FragmentUeberpruefung frgUeberpruefung = FragmentUeberpruefung.NewInstance();
                                SwitchDetailsFragment(Resource.Id.details, frgUeberpruefung);
                            }
                            break;

                        default:
                            if (IsDualPane)
                            {
                                Ctrl.Dm.DmObjekt.CalculateAuftrag();

                                FragmentAuftrag frgAuftrag = FragmentAuftrag.NewInstance();
                                SwitchDetailsFragment(Resource.Id.details, frgAuftrag);
                            }
                            break;
                    }
                }

                else if (IsDualPane && !IsFinishing)
                {
                    FragmentEmpty frgEmpty = FragmentEmpty.NewInstance();
                    SwitchDetailsFragment(Resource.Id.details, frgEmpty);
                }
            }

            catch (Exception)
            { // ignorieren ...
            }
        }

        protected override void DoOnNext()
        {
            try
            {
                // Only IRecTermin selections can open a form; any other record goes straight to
                // the controller's next step.
                IRecTermin termin = Ctrl.SelectedDetailRecord as IRecTermin;

                // All four conditions must hold: a form name is set, AuxilaryData is still unset,
                // automatic form opening is enabled in the settings, and the file exists under
                // DataPath/FRM.
                if (termin != null && !string.IsNullOrEmpty(termin.Formular) && 
                    termin.AuxilaryData == null && (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.FormulareAutomatischOeffnen &&
                    //Alarm: 77448: Bearbeitung im FormularJob und MOB: Formular und Auftrag: "...directory "DataPath/FRM/"exist?          
                    System.IO.File.Exists(System.IO.Path.Combine((Ctrl as IMobileController).DevInfo.Config.DataPath, "FRM", termin.Formular)))
                {
                    // The launcher receives the appointment and the object's master record as its
                    // records.
                    FrmLauncher frmLauncher = new FrmLauncher(Ctrl, this, false, new List<IRecBase>() { termin, Ctrl.Dm.DmObjekt.MasterRecord });

                    Ctrl.HandleAction(UnitTypeDefs.AID_SETFORMULARTERMIN, termin);
                    frmLauncher.StartFormular(termin.Formular, new PDF.Engine.BefundParams(Ctrl, termin));

                    // Marking the record means that pressing next again on the same appointment
                    // skips the form and reaches Ctrl.DoNext.
                    termin.AuxilaryData = true;
                    // Returning here skips Ctrl.DoNext for this call.
                    return;
                }
            }

            catch (Exception ex)
            {
                // Errors are collected instead of shown, and execution falls through to
                // Ctrl.DoNext, so a failed form launch still moves on to the next step.
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }

            Ctrl.DoNext(GetViewId(), 0, false);
        }
    }
}
