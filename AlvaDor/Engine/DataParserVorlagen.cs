/*
 * Builds and caches the list of form and PDF templates, filters it for selection, and fills,
 * saves, previews and reads properties of documents made from them. The template list is loaded
 * lazily on first access to BefundVorlagen, either by building a fresh FrmInstalled.xml with
 * FrmListMaker or by reading a saved one. Change notification 3003 drops the cached list and
 * deletes the saved file so that the next access rebuilds it. A caller picks a template with
 * SelectVorlage, creates a document with AddNew, then records it with SaveBefund, which clears the
 * selection again. File-type work is delegated to parser modules that the "FormularSelector" data
 * module hands out per Doctype.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Configs;
using PDF.Parser.Interfaces;
using PDF.Engine;
using BraneRa;
using PDF.Parser;

namespace AlvaDor.Engine
{
    public class DataParserVorlagen : DataModulBase
    {
        #region - Felder -

        /// <summary>
        /// Null until the first load, and reset to null by change 3003; VorlagenGeladen reports
        /// exactly this state.
        /// </summary>
        private RecordList<RecordBefundVorlage> befundVorlagen;
        private DataDetailBefund dataBefund;
        private FrmList frmList;
        /// <summary>
        /// Resolved once in the constructor; DDoc asks it for the PDF or FRM parser on every call.
        /// </summary>
        private readonly IParserModulSelector frmSelector;

        #endregion

        #region - Konstruktion -

        public DataParserVorlagen(DbController contr)
            : base(contr)
        {
            frmSelector = Ctrl.DataProvider.GetDataModul("FormularSelector") as IParserModulSelector;
        }

        #endregion

        #region - Eigenschaften -

        protected DataDetailBefund DataBefund
        {
            get
            {
                // Looked up lazily on first use and then reused; stays null if the provider has no
                // module of that type.
                return dataBefund ?? (dataBefund = Controller.DataProvider.GetDataModul("DataDetailBefund") as DataDetailBefund);
            }
        }

        public RecordList<RecordBefundVorlage> BefundVorlagen
        {
            get
            {
                // Triggers a full load on first access, so even read-only callers such as
                // Formulare or SelectVorlage may hit the disk.
                return befundVorlagen ?? CreateBefundVorlagen();
            }
        }

        public RecordBefundVorlage SelectedVl { get; set; }

        public IBefundParams BefundParams { get; set; }

        public string Title { get; set; }

        public IEnumerable<RecordBefundVorlage> Formulare
        {
            get
            {
                return BefundVorlagen?.Where(p => p.IsFrm);
            }
        }

        public bool VorlagenGeladen
        {
            get
            {
                return befundVorlagen != null;
            }
        }

        #endregion

        #region - Methoden -
        protected override void ControllerOnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            // Drops both caches and deletes the saved list under DataPath\FRM; because
            // LoadBefundvorlagen checks for that file, the next load takes the rebuild branch.
            if (e.ChangeId == 3003)
            {
                befundVorlagen = null;
                frmList = null;
                var d = Path.Combine(Controller.DevInfo.Config.DataPath, "FRM", "FrmInstalled.xml");
                File.Delete(d);
            }
        }

        public IList<RecordBefundVorlage> FilterBefundVorlagen(string formularFilter)
        {
            return FilterVorlagen(formularFilter);
        }

        public RecordList<RecordBefundVorlage> CreateBefundVorlagen(IProgressHandler ph = null)
        {
            // Reloads if either cache is missing, so passing a progress handler only has an effect
            // when a load actually happens.
            if (frmList == null || befundVorlagen == null)
            {
                befundVorlagen = LoadBefundvorlagen(ph);
            }
            return befundVorlagen;
        }

        private RecordList<RecordBefundVorlage> LoadBefundvorlagen(IProgressHandler ph = null)
        {
            // The existence check looks under DataPath\FRM, while the list itself is written to
            // and read from PdfVorlagenPath.
            if (frmList == null || !File.Exists(Path.Combine(Controller.DevInfo.Config.DataPath, "FRM", "FrmInstalled.xml")))
            {
                FrmListMaker p = new FrmListMaker(Controller.DataProvider);
                frmList = p.StoreFrmList(Path.Combine(Controller.DevInfo.Config.PdfVorlagenPath, "FrmInstalled.xml"), false);
            }
            else
            {
                frmList = FrmListMaker.LoadFrmList(Path.Combine(Controller.DevInfo.Config.PdfVorlagenPath, "FrmInstalled.xml"));
            }
            var l = new RecordList<RecordBefundVorlage>();
            // Running counter that gives each template its id, starting at 1 in the order of
            // frmList.Formulars.
            int i = 0;
            if (frmList == null) { return l; }
            foreach (FrmInfo fif in frmList.Formulars)
            {
                Dictionary<string, string> filters = new Dictionary<string, string>();
                List<string> mbz = fif.GetPropertyList("/FILTER");
                if (mbz != null)
                {
                    foreach (string s in mbz)
                    {
                        // Each /FILTER entry has the form KEY=VALUE; entries without '=' are
                        // skipped, and for "A=B=C" only A→B is kept.
                        var xi = s.Split('=');
                        try
                        {
                            if (xi.Length > 1)
                            {
                                filters.Add(xi[0], xi[1]);
                            }
                        }
                        catch { }
                    }
                }
                var rec = new RecordBefundVorlage(++i, new FileInfo(Path.Combine(Controller.DevInfo.Config.PdfVorlagenPath, fif.FileName)), fif.GetProperty("/PRINTER"),
                    filters, fif.GetBoolProperty("/PREVIEW", true), fif.GetBoolProperty("/ONLYPRINT", false), fif.GetProperty("/VERSION"));
                l.Add(rec);
                if (ph != null)
                {
                    // A handler answer of -1 cancels the load, and the templates added so far are
                    // returned as the cached list.
                    if (ph.CheckProgress("Lade Vorlagen .. (" + i.ToString() + " / " + frmList.Formulars.Count.ToString() + ")") == -1)
                    {
                        break;
                    }
                }
            }
            return l;
        }

        private DataModulParser DDoc(Doctype type)
        {
            // Null if the selector returns a module that is not a DataModulParser.
            return frmSelector.GetParserModul(type) as DataModulParser;
        }

        private IList<RecordBefundVorlage> FilterVorlagen(string filterMask)
        {
            if (string.IsNullOrEmpty(filterMask))
            {
                // An empty mask means no filtering, including templates whose file is missing.
                return BefundVorlagen;
            }
            // Parts are separated by ';' and results are appended in part order, so a template
            // matching two parts appears twice; e.g. "BEF*.pdf;ANAM" first adds wildcard matches,
            // then names starting with "ANAM" in any case.
            string[] parts = filterMask.Split(';');
            List<RecordBefundVorlage> result = new List<RecordBefundVorlage>();
            foreach (string part in parts)
            {
                result.AddRange(part.Contains("*")
                    ? BefundVorlagen.Where(p => (p.DateiVorhanden) && MatchesFileMask(p.Dateiname, part)).ToList()
                    : BefundVorlagen.Where(p => (p.DateiVorhanden) && p.Dateiname.StartsWith(part, StringComparison.CurrentCultureIgnoreCase)).ToList());
            }
            return result;
        }

        public DataDetailBefundMitVorlagen GetExistingBefundePlusVorlagen(int? reference, Dictionary<string, string> preference)
        {
            RecordList<RecordBefund> existingList = new RecordList<RecordBefund>();
            RecordList<RecordBefundVorlage> vorlagenList = new RecordList<RecordBefundVorlage>();

            if (reference != null)
            {
                // Collects only real documents, not templates, that belong to the given reference.
                var newPList = from x in DataBefund.Befunde where (!x.IsVorlage && x.Referenzid.Equals(reference)) select x;
                foreach (var item in newPList)
                {
                    existingList.Add(item);
                }
            }
            List<RecordBefundVorlage> gefilterteListe = new List<RecordBefundVorlage>();
            if (string.IsNullOrEmpty(BefundParams?.FormularFilter))
            {
                gefilterteListe.AddRange(BefundVorlagen);
            }
            else
            {
                gefilterteListe.AddRange(FilterVorlagen(BefundParams.FormularFilter));
            }
            // Without preferences, only templates whose NOTSELECTABLE filter is "TRUE" (trimmed,
            // any case) are hidden.
            if ((preference == null) || !preference.Any())
            {
                for (int i = gefilterteListe.Count - 1; i >= 0; i--)
                {
                    if (gefilterteListe[i].Filters.TryGetValue("NOTSELECTABLE", out string exclStr) && "TRUE".Equals(exclStr.ToUpper().Trim()))
                    {
                        gefilterteListe.Remove(gefilterteListe[i]);
                    }
                }
            }
            else
            {
                bool exKlusive = false;
                // With EXCLUSIVE=TRUE, a template survives only if its filters match the
                // preferences; otherwise unmatched templates are kept.
                if (preference.TryGetValue("EXCLUSIVE", out string exklusiv))
                {
                    exKlusive = "TRUE".Equals(exklusiv, StringComparison.CurrentCultureIgnoreCase);
                }
                // Walking backwards keeps the remaining indices valid while items are removed.
                for (int i = gefilterteListe.Count - 1; i >= 0; i--)
                {
                    bool remove = exKlusive;
                    foreach (KeyValuePair<string, string> fil in gefilterteListe[i].Filters)
                    {
                        // Template filter keys are upper-cased before lookup, so preference keys
                        // must be upper case; e.g. preference ART=LAB keeps a template with
                        // ART=LAB;RÖ and drops one with ART=RÖ.
                        if (preference.TryGetValue(fil.Key.ToUpper(), out string pref))
                        {
                            if (!string.IsNullOrEmpty(pref) && fil.Value.Contains(pref, StringComparison.InvariantCultureIgnoreCase))
                            {
                                remove = false;
                            }
                            else
                            {
                                remove = true;
                                break;
                            }
                        }
                        else
                        {
                            // A key absent from the preferences resets the verdict to the
                            // exclusive default, so the last filter inspected decides unless a
                            // mismatch has already broken out; a template with no filters follows
                            // EXCLUSIVE.
                            remove = exKlusive;
                        }
                    }
                    if (remove)
                    {
                        gefilterteListe.Remove(gefilterteListe[i]);
                    }
                }
            }
            foreach (RecordBefundVorlage vl in gefilterteListe)
            {
                vorlagenList.Add(vl);
            }
            return new DataDetailBefundMitVorlagen(Controller, vorlagenList, existingList);
        }

        public ParserFileInfo AddNew(IBefundParams masterRec, IProgressHandler ph, object frmview = null)
        {
            if (SelectedVl == null)
            { return null; }
            ((IPdfConfiguration)Controller.PlattformAdapter.Configuration).PdfDaten = GetPath();

            try
            {
                DataModulParser d = null;

                if (SelectedVl.File.Extension.ToUpper().Equals(".PDF"))
                {
                    d = DDoc(Doctype.Pdf);
                    // PDF templates are filled into a new file DAT\<next id>.pdf; the file name
                    // carries the id that SaveBefund later parses back.
                    return d?.FillDocument(SelectedVl.File, Path.Combine(GetPath(), GetNextId() + ".pdf"), masterRec, ph);
                }
                else
                {
                    d = DDoc(Doctype.Frm);

                    // Every non-PDF template goes to the FRM parser, which fills into the supplied
                    // view instead of a file.
                    return d?.FillDocument(SelectedVl.File, frmview, masterRec, ph);
                }

            }
            catch (Exception ex)
            {
                // Errors are surfaced as BefundException, tagged "ADDNEW" when another exception
                // type is wrapped.
                if (ex is BefundException)
                    throw;
                throw new BefundException("ADDNEW", ex.Message);
            }
        }

        public double GetVersion(FileInfo file)
        {
            try
            {
                // The dot is replaced by a comma before a culture-dependent parse; under a
                // comma-decimal culture "2.1" becomes 2.1. A missing property or any parse failure
                // yields 0.
                return Convert.ToDouble(GetPropertyString(file, "/VERSION").Replace(".", ","));
            }
            catch { return 0; }
        }

        public string GetPath()
        {
            return Path.Combine(DevInfo.Config.DataPath, "DAT");
        }

        public void SaveBefund(ParserFileInfo pdfFileInfo, IBefundParams masterRec)
        {
            try
            {
                // The file name alone is used as the record's file name and as the source of the
                // record id.
                var destination = Path.GetFileName(pdfFileInfo.Destination?.ToString());
                pdfFileInfo.Properties.TryGetValue("BEZEICHNUNG", out object xz);
                if (string.IsNullOrWhiteSpace(xz?.ToString()))
                {
                    xz = destination;
                }
                pdfFileInfo.Properties.TryGetValue("ART", out object art);
                if (string.IsNullOrWhiteSpace(art?.ToString()))
                {
                    art = "PDF";
                }
                // The id is the part before the first dot, e.g. "1234.pdf" gives 1234; a
                // non-numeric name or a missing destination throws and ends up in the error log.
                var strs = destination.Split('.');
                int id = Convert.ToInt32(strs[0]);
                DataBefund.CreateRecord(id);
                RecordBefund befund = DataBefund.GetEditRecord();
                if (befund != null && !string.IsNullOrWhiteSpace(destination))
                {
                    // Listeners are notified before the record's fields are filled and saved.
                    Controller.InvokeNotifyChange(10001, this);
                    befund.Art = art.ToString();
                    befund.Jahr = (short)DateTime.Today.Year;
                    befund.Name = xz?.ToString();
                    befund.SetDateiname(destination);
                    befund.Referenzid = Convert.ToInt32(masterRec.Id);
                    DataBefund.SaveRecord(befund);
                }
            }
            catch (Exception ex)
            {
                var logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(ex, DalnoNor.MessageStatus.Fatal, null);
            }
            // The selection is cleared on success and on failure alike.
            SelectedVl = null;
        }

        public List<IPreview> DocumentToBmp(double dpi, RecordBefund befund, IPreviewer previewer, object pd)
        {
            if (befund == null)
            {
                return null;
            }
            List<object> ml = new List<object>();

            DataModulPdf d = DDoc(Doctype.Pdf) as DataModulPdf;
            // Only records of type PDF are rendered; other types add nothing and the previewer's
            // existing previews are returned.
            if (befund.Art.ToUpper().Trim().Equals("PDF"))
            {
                ml = d?.DocumentToBmp(befund.File, dpi, pd);
            }
            if (ml != null)
            {
                foreach (object m in ml)
                {
                    previewer.AddNew(m);
                }
            }
            return previewer.Previews;
        }

        public List<Object> DocumentToBmp(double dpi, FileInfo toConvertFile)
        {
            DataModulPdf d = DDoc(Doctype.Pdf) as DataModulPdf;
            return d?.DocumentToBmp(toConvertFile, dpi, null);
        }

        public List<string> GetProperties(FileInfo file, string type)
        {
            DataModulParser d = null;
            // Only .PDF and .FRM extensions, in any case, get a parser; any other extension
            // returns null.
            if (file.Extension.ToUpper().Equals(".PDF"))
            {
                d = DDoc(Doctype.Pdf);
            }
            else if (file.Extension.ToUpper().Equals(".FRM"))
            {
                d = DDoc(Doctype.Frm);
            }
            return d?.GetProperty(file, type);
        }

        public string GetPropertyString(FileInfo file, string type)
        {
            DataModulParser d = null;
            if (file.Extension.ToUpper().Equals(".PDF"))
            {
                d = DDoc(Doctype.Pdf);
            }
            else if (file.Extension.ToUpper().Equals(".FRM"))
            {
                d = DDoc(Doctype.Frm);
            }
            List<string> result = d?.GetProperty(file, type);
            string str = null;
            // Returns the first value of the property, or null if there is none or no parser
            // applies.
            if ((result != null) && (result.Count > 0))
            {
                str = result[0];
            }
            return str;
        }

        public void SelectVorlage(string formularName)
        {
            // Cleared first, so an empty or unknown name leaves no template selected.
            SelectedVl = null;
            if (string.IsNullOrEmpty(formularName))
            {
                return;
            }

            var upper = formularName.ToUpper();

            // Case-insensitive comparison via upper-casing; the first template with that name
            // wins.
            SelectedVl = BefundVorlagen?.FirstOrDefault(p => (upper.Equals(p.Name.ToUpper())));
        }

        #endregion

        internal static bool MatchesFileMask(string sFileName, string sFileMask)
        {
            // The mask becomes an unanchored, case-sensitive regex, so "*.frm" turns into
            // ".*[.]frm" and also matches "a.frm.bak"; other regex characters in the mask keep
            // their regex meaning.
            Regex r = new Regex(sFileMask.Replace(".", "[.]").Replace("*", ".*").Replace("?", "."));
            return r.IsMatch(sFileName);
        }
    }

}
