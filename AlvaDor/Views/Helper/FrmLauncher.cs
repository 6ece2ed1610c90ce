/*
 * Runs the formular, save and preview workflows for a calling activity behind a cancelable
 * progress dialog. Each public entry point goes through InternalStartWorker, which shows the
 * dialog and wraps a ProgressHandler around it. DoWork then picks a branch by TaskTyp and calls
 * async helpers that work on the shared DataFrmLauncher module. Those helpers decide the next
 * screen: template selection, master-data selection, the form view, an opened PDF or a receipt
 * print. Most paths end by finishing the progress handler, closing the calling activity when
 * closeCurrent is set, and invoking DoAfterFinish with DoAfterFinishParam.
 */
using Android.App;
using AlvaDor.Engine;
using AlvaDor.Views.Formular;
using BraneRa;
using PDF.Engine;
using PDF.Parser;
using PDF.Parser.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using JALVORO.Controller;
using Action = System.Action;
using AlertDialog = Android.App.AlertDialog;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using DialogClickEventArgs = Android.Content.DialogClickEventArgs;

namespace AlvaDor.Views.Helper
{
    public class FrmLauncher
    {
        /// <summary>
        /// Chosen by each public entry point and used only by DoWork to pick its branch.
        /// </summary>
        private enum TaskTyp
        {
            StartFormular,
            StartPreview,
            Save
        }

        private readonly ControllerMobile ctrl;
        /// <summary>
        /// Shared data module fetched by name from the controller's data provider. It holds the
        /// current templates, parameters and edit record, which the helpers below read and reset.
        /// </summary>
        private readonly DataFrmLauncher dataLauncher;

        private readonly Activity callingActivity;
        /// <summary>
        /// Not readonly: choosing Ja in the PDF prompt of CallSaveAction switches it on, so the
        /// calling activity closes after that rerun.
        /// </summary>
        private bool closeCurrent;

       
        /// <summary>
        /// A null recordsToRefresh leaves the global RecordsToRefresh as it was. A non-null list
        /// replaces it for every later reader of GlobalContentHolder.
        /// </summary>
        public FrmLauncher(ControllerMobile controller, Activity activity,bool closeActivityAfterwards, List<IRecBase> recordsToRefresh)
        {
            ctrl = controller;
            callingActivity = activity;
            closeCurrent = closeActivityAfterwards;
            dataLauncher = ctrl.DataProvider.GetDataModul("DataFrmLauncher") as DataFrmLauncher;
            if (recordsToRefresh != null)
            {
                BraneRa.SingletonProvider<GlobalContentHolder>.Instance.RecordsToRefresh = recordsToRefresh;
            }
        }

        /// <summary>
        /// Read only when a workflow finishes, so it and DoAfterFinishParam can still be set after
        /// the launcher is built but must be set before the work completes.
        /// </summary>
        public Action<object> DoAfterFinish { get; set; }
        public object DoAfterFinishParam { get; set; }

        public void StartFormular(IBefundParams befundParams)
        {
            InternalStartWorker(TaskTyp.StartFormular, "Lade Vorlagen...", dataLauncher.Formular, befundParams, null);
        }

        /// <summary>
        /// Takes an explicit formular name, where the other overload uses dataLauncher.Formular.
        /// </summary>
        public void StartFormular(string formular, IBefundParams befundParams)
        {
            InternalStartWorker(TaskTyp.StartFormular, "Lade Vorlagen...", formular, befundParams, null);
        }

        public void SaveFormular()
        {
            InternalStartWorker(TaskTyp.Save, "Schreibe Daten...", null, null, null);
        }

        /// <summary>
        /// Does nothing for a null befund or one whose file is missing. The preview flag travels in
        /// the formular string as PREVIEW or as an empty string, and DoWork turns it back into a
        /// bool.
        /// </summary>
        public void OpenPreview(RecordBefund befund, bool preview)
        {
            if (befund == null) return;
            if (!befund.DateiVorhanden) return;  // Dateiname nicht gefunden
            InternalStartWorker(TaskTyp.StartPreview, "Lade Voransicht...", preview ? "PREVIEW" : "", null, befund);
        }

        private void InternalStartWorker(TaskTyp taskTyp, string startmessage,string formular, IBefundParams befundParams, RecordBefund befund)
        {
            // Cancelling the dialog cancels the token given to ProgressHandler and shows the abort
            // message on the UI thread.
            ProgressDialog c1 = new ProgressDialog(callingActivity);  
            c1.SetTitle("Bitte warten");
            c1.SetMessage(startmessage);
            c1.SetCancelable(true);
            try
            {
                
                var cts = new CancellationTokenSource();
                c1.CancelEvent += (sender, e) => 
                    {
                        cts.Cancel();
                        callingActivity.RunOnUiThread(() => { ctrl.DisplayMessage("Vorgang wurde abgebrochen..", "Abbruch", MessageTyp.Attention); });                        
                    };

                c1.Show();

                ProgressHandler ph = new ProgressHandler(cts.Token, c1, callingActivity);                
                DoWork(taskTyp, formular, befundParams, befund, ph);
            }
            catch (System.Exception ex)
            {
                // Failures while showing the dialog or starting the work are collected here
                // instead of being thrown to the caller.
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }            
        }
               
        private void DoWork(TaskTyp taskTyp, string formular, IBefundParams befundParams, RecordBefund befund, IProgressHandler ph)
        {
            // Null parameters fall back to the ones already stored in the template data.
            if (befundParams == null) befundParams = dataLauncher.DataVorlagen.BefundParams;            

            if (taskTyp == TaskTyp.StartFormular)
            {
                
                // When PrepareParams rejects the formular and parameters, the template selection
                // view opens with the parameters instead of the formular.
                if (!dataLauncher.PrepareParams(formular, befundParams))
                {
                    OpenFormularAuswahl(ph, befundParams);
                }
                else
                {
                    OpenFormular(ph);
                }
                // Runs as soon as the branch call returns. Because OpenFormular is async void,
                // this can happen while OpenFormular is still awaiting.
                DoAfterFinish?.Invoke(DoAfterFinishParam);
            }
            else if (taskTyp == TaskTyp.Save)
            {
                Save(ph);
            }
            else
            {
                PreviewBefund("PREVIEW".Equals(formular), befund, ph);
            }
        }

        /// <summary>
        /// Because the method is async void, the caller continues at once. The progress handler,
        /// the activity close and the callback run only after the preview load completes.
        /// </summary>
        private async void PreviewBefund(bool preview, RecordBefund befund, IProgressHandler ph)
        {
            await dataLauncher.PreviewBefund(preview, befund, ph);
            ph.Finish();
            if (closeCurrent) callingActivity.Finish();            
            DoAfterFinish?.Invoke(DoAfterFinishParam);
        }

        private async void Save(IProgressHandler ph)
        {
            ParserFileInfo pf = await dataLauncher.SaveFormular(ph);
            CallSaveAction(pf, ph);            
        }

        /// <summary>
        /// Handles four outcomes. No result closes with a null notification. A failed save asks
        /// whether to go back or quit unsaved. A save that names a PDF asks whether to create it
        /// now. Any other result closes normally.
        /// </summary>
        private void CallSaveAction(ParserFileInfo pf , IProgressHandler ph)
        {
            if (pf == null)
            {
                CloseForm(null, ph);
                return;
            }

            if (pf.Success != ParserSucess.Gespeichert)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(callingActivity);
                alert.SetTitle("Fehler");
                alert.SetMessage("Beim Speichern des Formulars ist leider folgender Fehler aufgetreten:\n" + pf.ErrorInfo);
                // Zurück only dismisses the dialog and leaves the form open.
                alert.SetPositiveButton("Zurück", (senderAlert2, args2) => { /* nothing special done but to close the dialog */ });
                alert.SetNegativeButton("Ohne Speichern beenden", (senderAlert2, args2) => { CloseForm(pf, ph); });
                alert.Create().Show();
                // The progress dialog is finished at once, before the user answers.
                ph.Finish();
                return;
            }

            if (!string.IsNullOrEmpty(pf.OpenPDFFileName))
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(callingActivity);
                alert.SetTitle("PDF");
                alert.SetMessage("Wollen Sie aus den eingegebenen Daten gleich eine PDF-Datei erstellen?");
                alert.SetPositiveButton("Ja", new EventHandler<DialogClickEventArgs>((senderAlert2, args2) =>
                {
                    // Ja reruns the formular branch directly on the same progress handler, with
                    // the named PDF as formular and the saved master record as parameters.
                    // closeCurrent is forced on so the activity closes after that run.
                    closeCurrent = true;
                    DoWork(TaskTyp.StartFormular, pf.OpenPDFFileName, pf.MasterRec, null, ph);
                }));
                alert.SetNegativeButton("Nein", (senderAlert2, args2) => { 
                    // OpenPDFFileName is cleared before CloseForm, so listeners of the finish
                    // notification see no PDF file name.
                    pf.OpenPDFFileName = null;  
                    CloseForm(pf, ph);                 
                });
                alert.Create().Show();
            }
            else
            {
                CloseForm(pf, ph);
            }
        }

        private void CloseForm(ParserFileInfo pf, IProgressHandler ph)
        {
            ph.Finish();
            // Listeners receive pf, which is null when saving produced no result.
            ctrl.InvokeNotifyChange(UnitTypeDefs.AID_FINISHFORMULAR, pf);            

            if (closeCurrent) callingActivity.Finish();
            DoAfterFinish?.Invoke(DoAfterFinishParam);

        }

        private void OpenFormularAuswahl(IProgressHandler ph, IBefundParams befundParams)
        {
            // Only the parameters are handed to the selection view, where the template is chosen.
            // DoAfterFinish is not called here because DoWork calls it after this returns.
            ctrl.HandleAction(0, UnitTypeDefs.VIEW_BEFUNDAUSWAHL, befundParams);
            ph.Finish();

            if (closeCurrent) callingActivity.Finish();
        }

        private async void OpenFormular(IProgressHandler ph)
        {
            // Prüfen, ob das geladene Formular wirklich existiert
            if (!await dataLauncher.LoadFormular()) return;

            DataModulFormular data = dataLauncher.Ddp as DataModulFormular;
            // Only a DataModulFormular module gets an FrmContainer view built from the template
            // directory and title.
            if (data != null)
            {
                data.View = new FrmContainer(callingActivity, data.VorlagenDir, dataLauncher.DataVorlagen.Title);
            }

            if (dataLauncher.DataVorlagen.BefundParams == null)
            {   // Entweder kann in der Formulardatei nicht nachgeschaut werden... 
                OpenMdAufnehmen(ph);
            }
            else
            {
                ParserFileInfo pf = await dataLauncher.StartFormular(ph);
                // A null result only shows the message, then falls through to finishing the
                // progress handler below.
                if (pf == null)
                {
                    ph.CheckProgress("Formular konnte nicht geöffnet werden");
                }
                else if (pf.Success != ParserSucess.Gueltig)
                {   // oder die Pflichtwerte vom gewählten Patienten stehen nicht im Formular...                 
                    OpenMdAufnehmen(ph);
                }
                else if (pf.IsFormular == ParserFileInfoType.Formular)
                {   // wenn es ein Formular ist, dieses gleich öffnen
                    ph.CheckProgress("Öffne Formular");
                    StartForm();
                }
                else // Normales PDF
                {
                    ctrl.InvokeNotifyChange(UnitTypeDefs.AID_FINISHFORMULAR, pf);
                    // Only templates marked OnlyPrint whose Printer equals STAR exactly, case
                    // included, go to the receipt printer. Every other plain PDF is saved and
                    // opened through StartePdf.
                    if (dataLauncher.DataVorlagen.SelectedVl.OnlyPrint && dataLauncher.DataVorlagen.SelectedVl.Printer.Equals("STAR"))//Bondrucker
                    {
                        ph.CheckProgress("Drucke Bon");
                        PrintPdf(pf);
                    }
                    else
                    {
                        ph.CheckProgress("Öffne PDF-Datei");
                        StartePdf(pf);
                    }
                }
            }

            ph.Finish();

            if (closeCurrent) callingActivity.Finish();
        }

        private void StartForm()
        {
            try
            {
                // Parameters are cleared before the form view starts for result with request code
                // 705, so a later launch does not reuse them.
                dataLauncher.DataVorlagen.BefundParams = null;

                // tablet is 0 when the settings force portrait formulars or the isTablet resource
                // is false, otherwise 1. For example, a tablet with FormulareImHochformat off gets
                // 1, while a phone always gets 0.
                Dictionary<string, object> toolsParam = new Dictionary<string, object>
                {
                    { "tablet", (((MeldaVex.DBLoader.IAndroidConfiguration)ctrl.PlattformAdapter.Configuration).AndroidSettings.FormulareImHochformat  || !callingActivity.Resources.GetBoolean(Resource.Boolean.isTablet)) ? 0 : 1 }, //0= Hochformat, 1 = Querformat
                    { "selection", 0},
                    { "title", dataLauncher.DataVorlagen.Title}
                };
                ctrl.StartForResult(callingActivity, callingActivity, UnitTypeDefs.SHOW_FRM, 705, toolsParam, null);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        private void StartePdf(ParserFileInfo pf)
        {
            try
            {
                // The selected template is read before SaveBefund, and its Preview flag then
                // decides whether the saved befund is opened.
                RecordBefundVorlage vl = dataLauncher.DataVorlagen.SelectedVl;
                dataLauncher.DataVorlagen.SaveBefund(pf, pf.MasterRec);

                // The edit record is taken and then cleared, so the befund is passed on while the
                // shared module no longer holds it.
                RecordBefund befund = dataLauncher.DtBefund.GetEditRecord();
                dataLauncher.DtBefund.SetEditRecord(null);

                // The exchange object and parameters are reset so the next workflow starts without
                // leftover state.
                ctrl.ExchangeObject = null;
                dataLauncher.DataVorlagen.BefundParams = null;
                if (vl.Preview)
                {
                    ctrl.HandleAction(0, UnitTypeDefs.DCID_OPENBEFUND, befund);
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        private void PrintPdf(ParserFileInfo pf)        
        {
            try
            {
                dataLauncher.DtBefund.SetEditRecord(null);
                ctrl.ExchangeObject = null;
                dataLauncher.DataVorlagen.BefundParams = null;

                // Destination is cast to string and joined with the template path. A non-string
                // Destination throws, and the catch below collects the exception.
                FileInfo file = new FileInfo(Path.Combine(dataLauncher.DataVorlagen.GetPath(), (string)pf.Destination));
                // Only the options under /THERMALPRINTER reach the print helper, together with the
                // bitmap converter.
                var fileOptions = dataLauncher.DataVorlagen.GetProperties(file, "/THERMALPRINTER");
                PrintHelper.PrintAndDelFile(callingActivity, file, fileOptions, dataLauncher.DataVorlagen.DocumentToBmp);
                ctrl.Dm.DmObjekt.DtBefund.SetEditRecord(null);
                //Aktuelle View mit "ViewID" aktualisieren
                ctrl.HandleAction(((ActivityBase)callingActivity).GetViewId(), 30, null);
                if (closeCurrent) callingActivity.Finish();
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// nachfragen ob der Befund noch erstellt werden soll
        /// </summary>
        private void OpenMdAufnehmen(IProgressHandler ph)
        {
            ph.CheckProgress("Kein Datensatz ausgewählt");
            // A null Ddp passes a null dictionary on. Otherwise the master parameters of the
            // selected template file reach the master selection view through ExchangeObject.
            var dict = dataLauncher.Ddp?.GetMasterParams(dataLauncher.DataVorlagen.SelectedVl.File);
            ctrl.ExchangeObject = dict;
            ctrl.StartForResult(callingActivity, callingActivity, UnitTypeDefs.VIEW_PDFMASTERAUSWAHL, UnitTypeDefs.ACTFORRESULT_PDFPARAM, null, null);
        }       
    }
}
