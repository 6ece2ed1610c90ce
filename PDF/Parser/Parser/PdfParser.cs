/*
 * Fills a PDF template, saves it and can render PDF pages to images for preview. A PAGECOPYCOUNT
 * global can make it append copies of the template file's first page. Each copy gets page-prefixed
 * field names and its own template page entry for page-dependent fields. Filling walks every
 * page's controls, handling each against its template field and document functions. It then writes
 * document info properties and drops fields mapped to REMOVE. Saving embeds a JavaScript file
 * named in the document info, writes the PDF and empties the delete folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraneRa;
using PDF.Parser.Configs;
using PDF.Parser.Interfaces;
using PDF.Parser.ParserControls;
using ScriptEngine;
using ScriptEngine.FunctionHandlers;
using Xfinium.Pdf;
using Xfinium.Pdf.Core;
using Xfinium.Pdf.Core.Cos;
using Xfinium.Pdf.Forms;
using Xfinium.Pdf.Rendering;
using LorleVel;

namespace PDF.Parser.Parser {
    /// <inheritdoc />
    public class PdfParser : BaseParser {
        /// <inheritdoc />
        public PdfParser(IDataModulProvider dataProvider, string configfolder) : base(dataProvider, configfolder) {
        }

        /// <summary>
        /// Is null when Doc is not a PdfDoc.
        /// </summary>
        public PdfDoc Pdf => Doc as PdfDoc;

        /// <summary>
        /// Throws when no destination is given. The destination's extension is replaced, for
        /// example "report.txt" becomes "report.pdf", and a name without an extension gets ".pdf"
        /// appended.
        /// </summary>
        protected override bool PrepareDestination(object destination) {
            if (destination == null)
                throw new BefundException("TEMPLATE", "Kein Ziel angegeben!");
            Pdf.PrepareDestination();
            DestinationInfo.OpenPDFFileName = Doc?.GetProperty("/OPENPDF")?.Value;
            DestinationInfo.Destination = Path.ChangeExtension(destination.ToString(), "pdf");
            DestinationInfo.IsFormular = ParserFileInfoType.PDF;
            return true;
        }

        /// <summary>
        /// Gibt die PDF-Datei als Liste von Image zurück
        /// </summary>
        /// <param name="file">Datei</param>
        /// <param name="dpi">DPI</param>
        /// <param name="iph">Handler für Fortschrittsanzeige</param>
        /// <returns>Liste mit Images</returns>
        public List<object> DocumentToBitmap(FileInfo file, double dpi, IProgressHandler iph) {
            // Returns null when the progress handler cancels. On an exception the error is logged
            // and the images rendered so far are returned.
            var images = new List<object>();

            try {
                var fr = new FileStream(file.FullName, FileMode.Open);
                var fd = new PdfFixedDocument(fr);
                var i = 0;

                foreach (var page in fd.Pages) {
                    // The counter is 1-based, so the second of five pages shows "(2 / 5)". A
                    // result of -1 aborts the rendering.
                    if (iph != null)
                        if (iph.CheckProgress("Lade Vorschau (" + ++i + " / " + fd.Pages.Count + ")") == -1) {
                            fr.Close();
                            return null;
                        }

                    var pdfpagerenderer = new PdfPageRenderer(page);
                    // The same dpi is used for both axes.
                    images.Add(pdfpagerenderer.ConvertPageToImage(new PdfRendererSettings {DpiX = dpi, DpiY = dpi}));
                }

                fr.Flush();
                fr.Close();
            } catch (Exception ex) {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }

            return images;
        }

        /// <summary>
        /// Appends copies of page 0 of the template file until the document has the requested
        /// number of pages. When the document already has that many, nothing is added. INITMAXPAGE
        /// is still set to the resulting count.
        /// </summary>
        protected override void CopyPages(int pages) {
            using (var fr = new FileStream(Pdf.TemplateFilename, FileMode.Open)) {
            while (pages > Pdf.Document.Pages.Count) {
                var pdfFile = new PdfFile(fr);
                var page = pdfFile.ExtractPage(0);
                var tp = MainConfig.TemplatePages[0];
                // The index is the page count before the add, which is the zero-based index of the
                // new page. For example, a one-page document gets its copy at index 1, and field
                // "NAME" becomes "P1.BeldadexTemplate.NAME".
                TemplatePage cloned = new TemplatePage(Pdf.Document.Pages.Count);
                try {
                    foreach (var templateField in tp.TemplateFields) {
                        page.Fields[templateField.TemplateName].Name = "P" + Pdf.Document.Pages.Count +
                                                                       ".BeldadexTemplate." +
                                                                       templateField.TemplateName;
                        // Only page-dependent fields of the first template page get a renamed
                        // clone in the new page's config.
                        if (templateField.PageDependent)
                            cloned.TemplateFields.Add(new TemplateField(templateField)
                                {TemplateName = "P" + Pdf.Document.Pages.Count + ".BeldadexTemplate." + templateField.TemplateName});
                    }

                    // The page is added to the tab list, the page list and the template pages only
                    // after every field has been renamed. An exception during renaming logs the
                    // error and stops all further copying.
                    Pdf.Document.PdfPages.Add(new PdfTab(page));
                    Pdf.Document.Pages.Add(page);
                    MainConfig.TemplatePages.Add(cloned);
                } catch (Exception ex) {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    break;
                }
            }
            }

            Data.AddGlobal("INITMAXPAGE", Pdf.Document.Pages.Count);
        }

        /// <summary>
        /// Creates a template page config for each document page that has none yet. The flags are
        /// refreshed first, because only page-dependent fields are cloned.
        /// </summary>
        protected override void CopyTemplatePages() {
            IdentifyPageDependentFields();
            while (MainConfig.TemplatePages.Count < Pdf.Document.Pages.Count) {
                try {
                    var page = Pdf.Document.Pages[MainConfig.TemplatePages.Count];
                    TemplatePage cloned = new TemplatePage(MainConfig.TemplatePages.Count);
                    foreach (var field in page.Fields) {
                        try {
                            var name = field.Name;
                            // Strips everything up to and including the marker, so
                            // "P2.BeldadexTemplate.NAME" is looked up as "NAME". Names without the
                            // marker are looked up unchanged.
                            var rest = ".BeldadexTemplate.";
                            var index = field.Name.IndexOf(rest, StringComparison.Ordinal);
                            if (index >= 0)
                                name = field.Name.Substring(index + rest.Length);
                            var tfeld = MainConfig.GetTemplateFeld(name);
                            if (tfeld == null || !tfeld.PageDependent)
                                continue;
                            var cloned2 = new TemplateField(tfeld)
                                {TemplateName = "P" + MainConfig.TemplatePages.Count + ".BeldadexTemplate." + tfeld.TemplateName};
                            cloned.TemplateFields.Add(cloned2);
                        } catch (Exception ex) {
                            SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Fehler beim Kopieren der Felder",ex));
                            // An error on one field ends that page's field scan, but the page
                            // config is still added below.
                            break;
                        }
                    }

                    MainConfig.TemplatePages.Add(cloned);
                } catch (Exception ex) {
                    SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Fehler beim Kopieren der Seiten", ex));
                    // An error on a page ends the whole loop, so later pages keep no config.
                    break;
                }
            }
        }

        /// <summary>
        /// Embeds the JavaScript, saves, then deletes every file in the delete folder. An exception
        /// in any step stores its message in ErrorInfo and returns false. This includes the
        /// cleanup, which runs after the file has been written.
        /// </summary>
        protected override bool Save() {
            try {
                InternalAddJavaScript();
                Pdf.Save(DestinationInfo.Destination.ToString());
                CleanUp();
                return true;
            } catch (Exception ex) {
                DestinationInfo.ErrorInfo = ex.Message;
                SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Fehler beim Speichern der PDF",ex));
                return false;
            }

            void CleanUp() {
                var di = new DirectoryInfo(Data.GetDeleteFolder());
                foreach (var fi in di.GetFiles())
                    fi.Delete();
            }
        }

        /// <summary>
        /// The original exception is dropped, and only the English message is thrown.
        /// </summary>
        protected override IDocument CreateParserDocument(FileInfo fileInfo) {
            try {
                return new PdfDoc(fileInfo, ConfigFolder);
            } catch (Exception) {
                throw new Exception("Error opening the template file. Make sure that it is closed!");
            }
        }

        /// <summary>
        /// When the DOCUMENTTYPE property contains "FIXED", every control is made read-only. A
        /// missing property counts as not fixed. When Pdf is null, the loop condition compares
        /// against null, which is false, so no pages are processed.
        /// </summary>
        protected override void FillFileFields() {
            var isFixed = Pdf?.GetProperty("/DOCUMENTTYPE")?.Value.Contains("FIXED") ?? false;
            for (var i = 0; i < Pdf?.DocView.Tabs.Count; i++)
                try {
                    var pdfTab = Pdf.DocView.Tabs[i];
                    // Holds the 1-based number of the page whose controls are being handled.
                    Data.AddGlobal("CURRENTPAGE", i + 1);
                    foreach (var parserControl in pdfTab.GetAllControls())
                        try {
                            if (isFixed)
                                parserControl.ReadOnly = true;

                            var templateField = GetTemplateField(parserControl.Name);
                            ParserControlHandler.HandleField(parserControl, templateField);
                            parserControl.SavedTemplateField = templateField;
                            HandleDocFunction(templateField, parserControl);
                        } catch (Exception ex) {
                            SingletonProvider<ErrorCollector>.Instance.Add(
                                new Exception("Fehler beim Befüllen des PDF-Feldes " + parserControl.Name, ex));
                        }
                } catch (Exception ex) {
                    SingletonProvider<ErrorCollector>.Instance.Add(
                        new Exception("Error beim PDF-Felder Durchlaufen", ex));
                }

            // Runs after all pages are filled, so calculated values such as the ID template
            // field's VALUE are available.
            WriteProperties();
            RemoveUnnecessaryFields();
        }

        protected override FunctionHolder CreateFunctionHandler(IScriptData data) {
            var fh = new FunctionHolder(data);
            fh.AddHandler(new FunctionHandler.PdfFunctionHandler(data, this) {Document = Pdf.Document});
            return fh;
        }

        /// <summary>
        /// Ready only when every link from Pdf to the form's field list is non-null.
        /// </summary>
        protected override bool FieldsReady() {
            return Pdf?.Document?.Form?.Fields != null;
        }

        /// <summary>
        /// Sets the page-dependent flags before UseSpecialGlobals may call CopyPages, which reads
        /// those flags.
        /// </summary>
        protected override void PrepareSpecifiedFields() {
            IdentifyPageDependentFields();
            UseSpecialGlobals();
        }

        #region Helper

        /// <summary>
        /// The ID template field's calculated VALUE is written to /ID with a trailing semicolon,
        /// for example 42 becomes "42;". Data properties are written afterwards, so a property
        /// keyed "ID" would replace that entry.
        /// </summary>
        private void WriteProperties() {
            var templatefield = GetTemplateField("ID");
            if (templatefield != null && templatefield.CalculatedValues.TryGetValue("VALUE", out var result))
                Pdf.Document.DocumentInformation.CosDictionary["/ID"] =
                    new PdfCosString(result?.ToString() + ";");

            foreach (var vp in Data.Properties)
                Pdf.Document.DocumentInformation.CosDictionary["/" + vp.Key] =
                    new PdfCosString(vp.Value?.ToString());
        }

        /// <summary>
        /// Fields are walked from last to first. If removing a field shrinks this page's field
        /// list, the fields still to be visited keep their indexes. Assumes tab i of DocView
        /// belongs to page i.
        /// </summary>
        private void RemoveUnnecessaryFields() {
            for (var i = 0; i < Pdf.Document.Pages.Count; i++)
            for (var j = Pdf.Document.Pages[i].Fields.Count - 1; j >= 0; j--)
                try {
                    var pf = Pdf.Document.Pages[i].Fields[j];
                    if (pf.MappingName == "REMOVE")
                        Pdf.DocView.Tabs[i].RemoveField(pf.Name);
                } catch (Exception ex) {
                    SingletonProvider<ErrorCollector>.Instance.Add(new Exception(
                        "Error while removing unnecessary fields", ex));
                }
        }

        /// <summary>
        /// A field is page-dependent exactly when its writeback script contains "*P". A field
        /// without a script is never page-dependent.
        /// </summary>
        private void IdentifyPageDependentFields() {
            foreach (var configtemplatePage in MainConfig.TemplatePages)
            foreach (TemplateField tf in configtemplatePage.TemplateFields)
                tf.PageDependent = tf.WritebackScript != null && tf.WritebackScript.Contains("*P");
        }

        /// <summary>
        /// The PAGECOPYCOUNT key is matched trimmed and case-insensitively, and its value has the
        /// form total/perPage, rounded up to pages. For example, "10/3" gives 10 / 3 = 3 with
        /// remainder 1, so CopyPages(4). Only the first match is used. A value without "/" makes
        /// Substring throw and "x/0" divides by zero. Both are logged and the scan continues.
        /// </summary>
        private void UseSpecialGlobals() {
            Data.AddGlobal("INITMAXPAGE", Pdf.Document.Pages.Count);
            foreach (var vp in Data.Globals)
                try {
                    if (!vp.Key.ToUpper().Trim().Equals("PAGECOPYCOUNT"))
                        continue;
                    var s = vp.Value.ToString().ToUpper().Trim();
                    var pos = s.IndexOf("/", StringComparison.Ordinal);
                    var anzahl = Convert.ToInt32(s.Substring(0, pos));
                    var kopien = Convert.ToInt32(s.Substring(pos + 1));
                    var pagecount = anzahl / kopien;
                    if (anzahl % kopien > 0)
                        pagecount++;
                    CopyPages(pagecount);
                    return;
                } catch (Exception ex) {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
        }

        /// <summary>
        /// The /JAVASCRIPT document info entry names a file relative to the template's directory.
        /// If there is no template name, entry or file, nothing changes. Otherwise the file's
        /// lines, joined with "\n", replace the source of the block named JAVASCRIPT, or become a
        /// new block when none exists.
        /// </summary>
        private void InternalAddJavaScript() {
            if (Pdf?.Document == null || Pdf.TemplateFilename == null)
                return;
            var jsfile = Pdf.Document.DocumentInformation.CosDictionary["/JAVASCRIPT"]?.ToString();
            if (string.IsNullOrWhiteSpace(jsfile))
                return;
            var fi = new FileInfo(Path.Combine(Path.GetDirectoryName(Pdf.TemplateFilename), jsfile));
            if (!fi.Exists)
                return;
            var lines = MhFunctions.ReadToList(fi);
            var jb = Pdf.Document.JavaScriptBlocks.FirstOrDefault(p => p.Name == "JAVASCRIPT");
            var js = string.Join("\n", lines);
            if (jb == null) {
                var jsb = new PdfJavaScriptBlock
                    {Name = "JAVASCRIPT", SourceCode = js};
                Pdf.Document.JavaScriptBlocks.Add(jsb);
            }
            else {
                jb.SourceCode = js;
            }
        }

        #endregion
    }
}
