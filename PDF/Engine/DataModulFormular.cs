/*
 * Wraps a form parser as a data module that exposes the form's tabs as titles, checks mandatory
 * fields, moves filled data back and hands data to a preserver module. Titles are built lazily
 * from the parsed document's tabs, each matched by name against the form view. They stay cached
 * until a new parser is created, which clears the cache. Moving data reports success through the
 * controller and then always calls the after-move callback with the parser's result.
 */
using PDF.Engine;
using PDF.Parser.Interfaces;
using PDF.Parser.Parser;
using PDFParser.Frm.Formfields;
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using MeldaVex.DBLoader;
using static PDF.Parser.Parser.BaseParser;
using static PDF.Parser.Parser.FormParser;

namespace PDF.Engine {
    public class DataModulFormular : DataModulParser, IDataTabView, IDataModul {
        public bool FromPdf;
        /// <summary>
        /// Cache behind Titles; CreateParser resets it to null so that a new parser's tabs are read
        /// again.
        /// </summary>
        private List<FrmTitle> titles;
        public PDF.Parser.Configs.FrmDoc FrmDoc => (PDF.Parser.Configs.FrmDoc)Parser.Doc;

        public List<FrmTitle> Titles {
            get {
                // Rebuilt when null or empty. Once built from tabs it holds at least the appended
                // final entry, so it stays cached. A missing tab list returns an empty list and is
                // retried on the next call.
                if (titles == null || titles.Count == 0) {
                    titles = new List<FrmTitle>();
                    if (FrmDoc?.Document?.Tabs == null) {
                        return titles;
                    }
                    foreach (var tab in FrmDoc.Document.Tabs) {
                        // A failing tab is reported to the error collector and skipped, so the
                        // remaining tabs still get titles.
                        try {
                            string iconPath = null;
                            if (tab.IconFile != null && VorlagenDir != null) {
                                iconPath = System.IO.Path.Combine(VorlagenDir, tab.IconFile);
                            }
                            var viewItem = FrmDoc.FormView.Tabs.FirstOrDefault(t => t.Name == tab.Name);
                            var item = new FrmTitle(tab.Label, iconPath);
                            if (viewItem != null) {
                                // Refreshes the view tab's state before HasValue is read; the
                                // title is marked mandatory when the tab has no value.
                                viewItem.RefreshMandatory(viewItem.Mandatory);
                                item.Mandatory = !viewItem.HasValue;
                            }
                            titles.Add(item);
                        } catch (Exception ex) {
                            BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Error, null);
                        }
                    }
                    titles.Add(new FrmTitle("Speichern", 0));
                }
                return titles;
            }
        }

        public DataModulFormular(DbController ctrl) : base(ctrl) {
        }

        public override ParserFileInfo MoveData(object progresshandler) {
            var globalContentHolder = BraneRa.SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance;
            var result = Parser.MoveData((IProgressHandler)progresshandler, globalContentHolder.RecordsToRefresh);
            if (result.Success == ParserSucess.MovedBack) {
                Controller.HandleAction(UnitTypeDefs.AID_STATUSMESSAGE, "Formular erstellt: " + result.FormularName);
                Controller.HandleAction(UnitTypeDefs.SRV_SYNC, null);
            }
            DoAfterMove?.Invoke(DoAfterMoveParam, result);
            return result;
        }

        public bool CheckMandatoryFields(int typ) {
            try {
                // A setting of 0 disables the check. If reading the setting throws, the form
                // view's RequiresValue decides instead.
                if (((IPdfConfiguration)DevInfo.Config).VerhaltenPflichtfelder == 0) {
                    return true;
                }
            } catch {
            }
            return !FrmDoc.FormView.RequiresValue;
        }

        public bool SaveFormular(int type) {
            return true;
        }

        public override List<string> GetRequiredFileNames(System.IO.FileInfo fileInfo) {
            var ret = base.GetRequiredFileNames(fileInfo);
            return ret;
        }

        public void PreserveData() {
            (Ctrl.DataProvider.GetDataModul("FormDataPreserver") as FormDataPreserver)?.PreserveData(
                Parser.GetPreservedmasterRec(), FrmDoc?.DocView?.Tabs);
        }

        protected override IParser CreateParser() {
            titles = null;
            return new PDF.Parser.Parser.FormParser(Controller.DataProvider, VorlagenDir);
        }
    }
}
