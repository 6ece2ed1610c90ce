/*
 * Turns a form document into an interactive form view and wires it back to the data layer. Each
 * document tab becomes a view tab, and its fields are added recursively as controls. Each control
 * is bound to its template field and gets any value preserved through Data. Only after every
 * control exists are all controls initialized, and only then are document functions run. Preparing
 * the destination hooks the view's store event to MoveData and its cancel event to
 * Data.PreserveData.
 */
using System;
using System.IO;
using BraneRa;
using PDF.Parser.Configs;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;
using PDF.Parser.ParserControls;
using ScriptEngine;
using ScriptEngine.FunctionHandlers;
using MeldaVex.DBConnection;
using LorleVel;

namespace PDF.Parser.Parser {
    /// <summary>
    /// Klasse zum Handling eines Formulars
    /// </summary>
    public class FormParser : BaseParser {
        /// <inheritdoc />
        public FormParser(IDataModulProvider dataProvider, string configFolder) : base(dataProvider, configFolder) {
        }

        /// <summary>
        /// Is null when Doc is some other document type.
        /// </summary>
        public FrmDoc FrmDoc => Doc as FrmDoc;

        /// <summary>
        /// Runs three separate passes. Init starts only after every tab's controls have been added.
        /// Document functions run only after every control has been initialized.
        /// </summary>
        protected override void FillFileFields() {
            foreach (FormTab tab in FrmDoc.Document.Tabs) {
                var tabControl = FrmDoc.FormView.AddTab(tab);

                foreach (var tmpField in tab.Fields)
                    InternalAddControl(tabControl, tmpField);
            }

            foreach (var container in FrmDoc.FormView.Tabs)
            foreach (var control in container.GetAllControls())
                control.Init();
            // Uses the template field saved by InternalAddControl and falls back to a lookup by
            // field name when none was saved.
            foreach (var container in FrmDoc.FormView.Tabs)
            foreach (var control in container.GetAllTemplateFieldCompatibles())
                HandleDocFunction(control.SavedTemplateField ?? GetTemplateField(control.FieldName), control);
        }

        /// <summary>
        /// Any failure is rethrown as a new exception with a German message that has the original
        /// message appended.
        /// </summary>
        protected override IDocument CreateParserDocument(FileInfo fileInfo) {
            try {
                return new FrmDoc(fileInfo, ConfigFolder, false);
            } catch (Exception ex) {
                throw new Exception(
                    "Fehler beim Öffnen der Datei. Stellen Sie sicher, dass die Datei geschlossen ist!\nDetailierte Fehlermeldung: " +
                    ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the form view exists after preparation. Exceptions are logged and
        /// yield false.
        /// </summary>
        protected override bool PrepareDestination(object destination) {
            try {
                FrmDoc.PrepareDestination(destination as IFormView);
                DestinationInfo.IsFormular = ParserFileInfoType.FORMULAR;
                DestinationInfo.Destination = destination;
                // Both properties become null when the document lacks the entry.
                DestinationInfo.FormularName = Doc.GetProperty("/FORMULARNAME")?.Value;
                DestinationInfo.OpenPDFFileName = Doc.GetProperty("/OPENPDF")?.Value;
                if (FrmDoc.FormView != null) {
                    FrmDoc.FormView.OnStoreForm += FormViewOnStoreForm;
                    // On cancel, the entered values are preserved through Data and true is
                    // returned.
                    FrmDoc.FormView.OnCancelForm += ((o, args) => {
                        Data.PreserveData();
                        return true;
                    });
                }

                return FrmDoc.FormView != null;
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                return false;
            }
        }

        protected override FunctionHolder CreateFunctionHandler(IScriptData data) {
            var fh = new FunctionHolder(data);
            fh.AddHandler(new FunctionHandler.FormFunctionHandler(data, this)
                {Document = FrmDoc.DocView});
            return fh;
        }

        /// <summary>
        /// Copies MoveData's error text and result onto the event args. Returns true only when the
        /// result is MovedBack.
        /// </summary>
        private bool FormViewOnStoreForm(object sender, StoreFormEventArgs e) {
            var info = MoveData();
            e.ErrorMessage = info.ErrorInfo;
            e.Sucess = info.Success;
            return info.Success == ParserSucess.MovedBack;
        }

        /// <summary>
        /// Recursive: a container's children are added under the control returned for the
        /// container, which may be null. The recursion sits inside the try, so an exception while
        /// adding a field also skips all its children, while a failing child only loses itself.
        /// </summary>
        private void InternalAddControl(object father, FormField formField) {
            try {
                var control = FrmDoc.FormView.AddControl(father, formField);
                if (control != null) {
                    var templateField = GetTemplateField(control.FieldName);
                    ParserControlHandler.HandleField(control, templateField);
                    control.SavedTemplateField = templateField;
                    // Applied after HandleField, so a preserved value replaces any value set
                    // there.
                    Data.LoadPreservedValue(control);
                }

                if (formField is ContainerFormField cf)
                    foreach (FormField x in cf.Controls)
                        InternalAddControl(control, x);
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }
    }
}
