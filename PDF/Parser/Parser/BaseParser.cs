/*
 * Fills a template from the database and writes a filled document back. Fill opens the document,
 * then sets up the master record, the destination, the data module and the script executer. It
 * loads the tables, calculates the globals and prepares the pages before the subclass fills the
 * fields and saves. PrepareData must run before any script step, because it creates the Executer
 * that every Calculate, CalculateParameters and WriteBack uses. MoveData walks every control of
 * every page and runs its writeback script, then posts all records through the data module. Errors
 * end up in DestinationInfo through Fail; during Fill, only a BefundException reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraneRa;
using LorleVel;
using MeldaVex.DBConnection;
using PDF.Parser.FunctionHandler;
using PDF.Parser.Interfaces;
using ScriptEngine;

namespace PDF.Parser.Parser {
    /// <summary>
    /// Grundlage der Parser: befüllt eine Vorlage (PDF oder Formular) aus der Datenbank und schreibt die Werte zurück.
    /// Die Daten kommen vom Datenmodul "ParserDataObjekt" (IParserData), die Skripte der Vorlagenfelder laufen in der
    /// Skript-Engine mit den Funktionen des Datenmoduls und des Dokuments (CreateFunctionHandler).
    /// Befüllen: Vorlage öffnen, Ziel vorbereiten, Tabellen laden (Haupttabelle, Abfragen), globale Werte berechnen,
    /// Seiten und Felder vorbereiten, Felder befüllen (Script, Ergebnisse in CalculatedValues), speichern.
    /// Zurückschreiben: je Feld das WritebackScript mit This.VALUE = Wert des Feldes; jedes Ergebnis TABELLE.FELD
    /// (TABELLE*P.FELD: der Datensatz der Seite) kommt in den Datensatz (ParserRecord), außer WRITEBACK ist falsch;
    /// dann werden alle Datensätze gespeichert.
    /// </summary>
    public abstract class BaseParser : IParser {
        /// <summary>
        /// The data module is resolved on the first access of Data. It stays null, and is looked up
        /// again on the next access, while the provider returns no IParserData.
        /// </summary>
        private IParserData data;
        /// <summary>
        /// Holds the master record of the previous Fill. It is merged into the next master record
        /// before being replaced, and GetPreservedmasterRec returns it.
        /// </summary>
        private IBefundParams preservedMasterRec;
        /// <summary>
        /// Rebuilt by every PrepareData. DocHandler searches it, so DocHandler is null until the
        /// first fill or write-back has prepared the data.
        /// </summary>
        private FunctionHolder functionHolder;

        protected BaseParser(IDataModulProvider dataProvider, string configFolder) {
            DataProvider = dataProvider;
            ConfigFolder = configFolder;
        }

        #region Properties

        protected IDataModulProvider DataProvider { get; }

        /// <summary>der Ordner der Vorlagen und ihrer Konfigurationen</summary>
        public string ConfigFolder { get; private set; }

        public IDocument Doc { get; private set; }

        public ParserFileInfo DestinationInfo { get; private set; }

        protected IParserConfig MainConfig => Doc?.MainConfig;

        protected IParserData Data => data ??= DataProvider.GetDataModul("ParserDataObjekt") as IParserData;

        protected ScriptExecuter Executer { get; private set; }

        /// <summary>
        /// Looked up on each access. It is null when the holder has no document function handler.
        /// </summary>
        private IDocumentFunctionHandler DocHandler => functionHolder?.GetFunctionHandler<IDocumentFunctionHandler>() as IDocumentFunctionHandler;

        #endregion

        #region IParser

        /// <summary>
        /// The path comparison is ordinal and case-sensitive. A second fill of the same file reuses
        /// the open document instead of creating it again. A creation exception is logged, clears
        /// Doc and yields false.
        /// </summary>
        public bool OpenParserDocument(FileInfo fileInfo) {
            if (fileInfo == null)
                return false;
            if (Doc != null && string.Equals(Doc.FileInfo?.FullName, fileInfo.FullName))
                return true;
            try {
                Doc = CreateParserDocument(fileInfo);
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                Doc = null;
            }
            return Doc != null;
        }

        public ParserFileInfo Fill(FileInfo fi, object destination, IBefundParams masterRec, IProgressHandler progressHandler) {
            // Each call starts a fresh result, so the error text of an earlier fill never leaks
            // into this one. Fail writes into this instance.
            DestinationInfo = new ParserFileInfo {MasterRec = masterRec, Success = ParserSucess.Progress};
            try {
                if (!OpenParserDocument(fi))
                    return Fail(ParserSucess.Error, "Die Vorlage " + fi?.Name + " kann nicht geöffnet werden");
                // The previous master record is merged in before the new one takes its place. With
                // a null masterRec nothing is merged, and the preserved record becomes null.
                masterRec?.Merge(preservedMasterRec);
                preservedMasterRec = masterRec;
                if (!PrepareDestination(destination))
                    return Fail(ParserSucess.Error, "Das Ziel des Befundes kann nicht vorbereitet werden");
                // This must follow OpenParserDocument, because CreateFunctionHandler hands the
                // current Doc.DocView to the document function handler.
                PrepareData(masterRec);
                if (!LoadTables())
                    return Fail(ParserSucess.NoRecord, "Kein Datensatz zur Vorlage " + fi.Name);
                if (!FieldsReady())
                    return Fail(ParserSucess.Error, "Die Vorlage " + fi.Name + " hat keine Felder");
                // A CheckProgress result of -1 means the user cancelled.
                if (progressHandler?.CheckProgress("Befülle " + fi.Name) == -1)
                    return Fail(ParserSucess.Error, "Abgebrochen");
                // Globals are calculated before the page copies and the field filling, so field
                // scripts can read them as variables.
                CalculateGlobals();
                CopyTemplatePages();
                PrepareSpecifiedFields();
                FillFileFields();
                // The data module's properties are copied into a new dictionary, so later changes
                // to the module do not alter this result.
                DestinationInfo.Properties = new Dictionary<string, object>(Data.Properties);
                DestinationInfo.Success = Save() ? ParserSucess.Created : ParserSucess.Error;
            } catch (BefundException) {
                throw;
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                Fail(ParserSucess.Error, ex.Message);
            }
            return DestinationInfo;
        }

        public IParserConfig GetConfig(int confignr) {
            // ElementAtOrDefault gives null for any index outside the list, including a negative
            // one.
            return Doc?.Configs?.ElementAtOrDefault(confignr);
        }

        /// <summary>vor dem Laden einer Tabelle der Datensätze: Bedingung und Parameter aus der Konfiguration</summary>
        public void PrepareLoad(IRecordList recList, IDataTransaction trans) {
            // Parameter scripts run only for tables found in the main configuration, matched
            // case-insensitively. For other tables the data module still gets the call, with table
            // null.
            var table = FindTable(recList?.Table?.Name);
            if (table != null)
                CalculateParameters(table);
            Data.PrepareParams(recList, trans, table);
        }

        /// <summary>die berechneten Standardwerte der Tabelle des Datensatzes für den Zeitpunkt when</summary>
        public List<TemplateField> GetDefaults(IRec rec, string when) {
            // Returns null for a table that is not configured. It returns an empty list when no
            // default matches the case-insensitive When. The record is the caller of each
            // default's script.
            var table = FindTable((rec as IRecBase)?.Table?.Name);
            if (table == null)
                return null;
            var defaults = table.Defaults.Where(p => string.Equals(p.When, when, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var field in defaults)
                Calculate(field, rec);
            return defaults;
        }

        /// <summary>berechnet den globalen Wert name und legt sein VALUE als Variable ab</summary>
        public TemplateField CalculateGlobal(string name) {
            // Both names are trimmed and compared case-insensitively, so a request for " datum"
            // finds a global named "DATUM ".
            var global = MainConfig?.TemplateGlobals.FirstOrDefault(p =>
                string.Equals(p.TemplateName?.Trim(), name?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (global == null)
                return null;
            Calculate(global, global);
            // The variable name is the upper-cased, trimmed template name, so "Datum " becomes
            // DATUM. A script that sets no VALUE leaves the variable untouched.
            if (global.CalculatedValues.TryGetValue("VALUE", out var value))
                Data.AddGlobal(global.TemplateName.ToUpper().Trim(), value);
            return global;
        }

        /// <summary>schreibt die Werte aller Felder des Dokuments zurück und speichert die Datensätze</summary>
        public ParserFileInfo MoveData(IProgressHandler progresshandler = null, List<IRecBase> recordsToRefresh = null) {
            // DestinationInfo is null when no Fill ran (for example after SetDoc). Otherwise it is
            // reused, keeping its MasterRec and Properties, and only its status and error text are
            // reset.
            DestinationInfo ??= new ParserFileInfo();
            DestinationInfo.Success = ParserSucess.Progress;
            DestinationInfo.ErrorInfo = null;
            try {
                var tabs = Doc?.DocView?.Tabs;
                if (tabs == null)
                    return Fail(ParserSucess.Error, "Kein Dokument geöffnet");
                // Page numbers are 1-based. CURRENTPAGE is set before a page's controls are
                // written, and WriteBack receives the same number for targets tied to the page.
                for (var i = 0; i < tabs.Count; i++) {
                    if (progresshandler?.CheckProgress("Schreibe Seite " + (i + 1) + " / " + tabs.Count) == -1)
                        return Fail(ParserSucess.Error, "Abgebrochen");
                    Data.AddGlobal("CURRENTPAGE", i + 1);
                    foreach (var control in tabs[i].GetAllTemplateFieldCompatibles())
                        WriteBack(control, i + 1);
                }
                // When PostAll returns false without throwing, Success stays at Progress.
                if (Data.PostAll(DestinationInfo, recordsToRefresh))
                    DestinationInfo.Success = ParserSucess.MovedBack;
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                Fail(ParserSucess.Error, ex.Message);
            }
            return DestinationInfo;
        }

        public IBefundParams GetPreservedmasterRec() {
            return preservedMasterRec;
        }

        /// <summary>das Vorlagenfeld name, mit den Ergebnissen seines Skripts</summary>
        public TemplateField GetTemplateField(string name) {
            // The field is recalculated on every call, with itself as caller, which discards its
            // earlier results.
            var templateField = MainConfig?.GetTemplateFeld(name);
            if (templateField != null)
                Calculate(templateField, templateField);
            return templateField;
        }

        #endregion

        /// <summary>
        /// Schreibt ein befülltes Dokument zurück, das wieder eingelesen wird (ein PDF, das der Benutzer bearbeitet hat):
        /// der Befund-Datensatz kommt aus seinen Eigenschaften (RecObj), die Konfiguration aus vorlagenDir; danach liegt
        /// eine Kopie im Protokollordner logDir.
        /// </summary>
        public ParserFileInfo MoveData(FileInfo file, string vorlagenDir, string logDir, IProgressHandler progresshandler) {
            // A non-empty vorlagenDir replaces ConfigFolder for all later calls too.
            if (!string.IsNullOrEmpty(vorlagenDir))
                ConfigFolder = vorlagenDir;
            DestinationInfo = new ParserFileInfo {Destination = file.FullName, Success = ParserSucess.Progress};
            try {
                if (!OpenParserDocument(file))
                    return Fail(ParserSucess.Error, "Das Dokument " + file.Name + " kann nicht geöffnet werden");
                var masterRec = new RecObj(Doc);
                DestinationInfo.MasterRec = masterRec;
                PrepareData(masterRec);
                if (!LoadTables())
                    return Fail(ParserSucess.NoRecord, "Kein Datensatz zum Dokument " + file.Name);
                // Only the first configuration page is ensured. Globals are not calculated and
                // fields are not filled, because the values come from the document itself.
                CopyTemplatePages();
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                // A failure during preparation returns here, so no write-back is attempted and no
                // log copy is made.
                return Fail(ParserSucess.Error, ex.Message);
            }
            var result = MoveData(progresshandler);
            // The copy is made only after a successful write-back. It overwrites a file of the
            // same name in logDir.
            if (result.Success == ParserSucess.MovedBack && !string.IsNullOrEmpty(logDir)) {
                Directory.CreateDirectory(logDir);
                File.Copy(file.FullName, Path.Combine(logDir, file.Name), true);
            }
            return result;
        }

        /// <summary>
        /// Only the document is replaced. WriteBack runs scripts through Executer, which only
        /// PrepareData creates, and the document function handler keeps the view it was given at
        /// creation.
        /// </summary>
        public void SetDoc(IDocument doc) {
            Doc = doc;
        }

        #region Overridables

        protected abstract IDocument CreateParserDocument(FileInfo fileInfo);

        protected abstract bool PrepareDestination(object destination);

        protected abstract void FillFileFields();

        /// <summary>Skriptfunktionen: die des Datenmoduls, die allgemeinen und die des Dokuments</summary>
        protected virtual FunctionHolder CreateFunctionHandler(IScriptData data) {
            var fh = new FunctionHolder(data);
            // The document view is assigned once, here, so the handler keeps the view that was
            // open during PrepareData.
            fh.AddHandler(new DocumentFunctionHandler(data, this) {Document = Doc?.DocView});
            return fh;
        }

        /// <summary>das Dokument hat Felder, die befüllt werden können</summary>
        protected virtual bool FieldsReady() {
            return Doc?.DocView != null;
        }

        /// <summary>jede Vorlage hat wenigstens ihre erste Konfigurationsseite</summary>
        protected virtual void CopyTemplatePages() {
            // Never removes pages. It only adds page 0 when the configuration has none.
            if (MainConfig.TemplatePages.Count == 0)
                MainConfig.TemplatePages.Add(new TemplatePage(0));
        }

        /// <summary>legt Konfigurationsseiten an (Kopien der ersten), bis es pages Seiten sind</summary>
        protected virtual void CopyPages(int pages) {
            CopyTemplatePages();
            // With one configuration page and pages = 3, pages 1 and 2 are added, each holding
            // copies of page 0's fields. A pages value at or below the current count adds nothing.
            while (MainConfig.TemplatePages.Count < pages) {
                var cloned = new TemplatePage(MainConfig.TemplatePages.Count);
                foreach (var templateField in MainConfig.TemplatePages[0].TemplateFields)
                    cloned.TemplateFields.Add(new TemplateField(templateField));
                MainConfig.TemplatePages.Add(cloned);
            }
            // Records the final page count, which can exceed pages when more pages already
            // existed.
            Data.AddGlobal("INITMAXPAGE", MainConfig.TemplatePages.Count);
        }

        /// <summary>die Ergebnisse eines früheren Befüllens fallen weg</summary>
        protected virtual void PrepareSpecifiedFields() {
            foreach (var templateField in MainConfig.TemplatePages.SelectMany(p => p.TemplateFields))
                templateField.CalculatedValues.Clear();
        }

        /// <summary>ein Formular wird in seiner Ansicht gezeigt, gespeichert wird es mit MoveData</summary>
        protected virtual bool Save() {
            // A view that is not a form yields false, which makes Fill report Error.
            if (!(Doc?.DocView is IFormView view))
                return false;
            view.Show();
            return true;
        }

        #endregion

        #region Helper

        /// <summary>hängt die Dokumentfunktionen des Vorlagenfeldes (DocScript) an das Feld und führt den Rest des Skripts aus</summary>
        protected void HandleDocFunction(TemplateField templateField, IParserControl control) {
            // Nothing happens without a control. Setting Docfield first makes the document
            // functions act on this control.
            if (control == null)
                return;
            if (DocHandler != null)
                DocHandler.Docfield = control;
            if (!string.IsNullOrWhiteSpace(templateField?.DocScript)) {
                var script = DocFunctionCaller.CutAndInjectDocFunction(control, templateField.DocScript);
                if (!string.IsNullOrWhiteSpace(script))
                    Executer.Execute(script, templateField, templateField.CalculatedValues);
            }
            // This runs even when DocScript is empty.
            DocFunctionCaller.ActivateDocFunctions(Executer, Data, control);
            DocFunctionCaller.DeleteUnusedListButtons(control as IParserListBoxControl);
        }

        private void PrepareData(IBefundParams masterRec) {
            // The Executer is created last, because it needs both the prepared data module and the
            // function holder built for it.
            Data.Subscribe(this);
            Data.Prepare();
            Data.MasterRec = masterRec;
            functionHolder = CreateFunctionHandler(Data);
            Executer = new ScriptExecuter(Data, functionHolder);
        }

        /// <summary>die erste Haupttabelle, die einen Datensatz hat, und die Abfragen der Konfiguration</summary>
        private bool LoadTables() {
            // Master tables are tried in order until one yields a record. With masters A (no
            // record) and B (record), A's parameters are calculated and A fails, then B loads and
            // the loop stops. Without any master the step is skipped. If every master fails, false
            // is returned before any query table loads.
            MainConfig.ResetParserTables();
            if (MainConfig.GetMaster(0) != null) {
                var loaded = false;
                ParserTable master;
                for (var i = 0; !loaded && (master = MainConfig.GetMaster(i)) != null; i++) {
                    CalculateParameters(master);
                    loaded = Data.SetMasterTable(master);
                }
                if (!loaded)
                    return false;
            }
            // Only non-master tables that have an SQL select are loaded as queries, each after its
            // parameters are calculated.
            foreach (var table in MainConfig.ParserTables.Where(p => !p.Master && p.SqlSelectSpecified)) {
                CalculateParameters(table);
                Data.AddSqlTable(table);
            }
            return true;
        }

        private void CalculateGlobals() {
            // The globals are looked up again by name, so with duplicate names the first match is
            // calculated once for each duplicate.
            foreach (var global in MainConfig.TemplateGlobals.ToList())
                CalculateGlobal(global.TemplateName);
        }

        private void CalculateParameters(ParserTable table) {
            foreach (var parameter in table.Parameters.Where(p => !string.IsNullOrWhiteSpace(p.Script))) {
                var results = new Dictionary<string, object>();
                // The script is wrapped as an assignment: Script 1+1 runs as VALUE = 1+1;. When no
                // VALUE results, Value becomes null. A blank script skips the parameter and keeps
                // its old Value.
                Executer.Execute("VALUE = " + parameter.Script + ";", parameter, results);
                results.TryGetValue("VALUE", out var value);
                parameter.Value = value;
            }
        }

        private void Calculate(TemplateField templateField, object caller) {
            // Results are cleared first, so keys from an earlier run never survive. A blank script
            // leaves the field with no results at all.
            templateField.CalculatedValues.Clear();
            if (!string.IsNullOrWhiteSpace(templateField.Script))
                Executer.Execute(templateField.Script, caller, templateField.CalculatedValues);
        }

        private void WriteBack(IParserControl control, int page) {
            // The field saved on the control wins over a lookup by field name. Controls without a
            // writeback script are skipped.
            var templateField = control.SavedTemplateField ?? MainConfig?.GetTemplateFeld(control.FieldName);
            if (string.IsNullOrWhiteSpace(templateField?.WritebackScript))
                return;
            if (DocHandler != null)
                DocHandler.Docfield = control;
            templateField.CalculatedValues["VALUE"] = control.Value;
            // A separate dictionary is used, so write-back results never overwrite the field's
            // fill results.
            var results = new Dictionary<string, object>();
            Executer.Execute(templateField.WritebackScript, templateField, results);
            // Only a WRITEBACK that converts to false stops the write. A missing or null WRITEBACK
            // lets it proceed. A string other than true or false makes Convert throw, and MoveData
            // catches that.
            if (results.TryGetValue("WRITEBACK", out var writeback) && writeback != null && !Convert.ToBoolean(writeback))
                return;
            // Only keys containing a dot are targets. VALUE, WRITEBACK and other plain keys are
            // ignored. When no record is returned for a target, that target is skipped.
            foreach (var result in results.Where(p => p.Key.Contains('.'))) {
                var target = new ParserRecord(result.Key, page);
                Data.GetNewRecord(target)?.SetValueIC(result.Value, target.FieldName);
            }
        }

        private ParserTable FindTable(string tableName) {
            return MainConfig?.ParserTables.FirstOrDefault(p => string.Equals(p.TableName, tableName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Marks the result and returns the same object, so callers can return Fail(...) directly.
        /// DestinationInfo must already exist.
        /// </summary>
        private ParserFileInfo Fail(ParserSucess success, string errorInfo) {
            DestinationInfo.Success = success;
            DestinationInfo.ErrorInfo = errorInfo;
            return DestinationInfo;
        }

        #endregion
    }
}
