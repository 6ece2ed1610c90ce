/*
 * Base class for parser-backed data modules that creates its parser lazily through the subclass's
 * CreateParser and shares it across calls. Directory paths are read once from the device
 * configuration at construction. Several methods first open a document with the parser and then
 * read properties from the parsed document, so what they see depends on the last file opened.
 * Prepare discards the parser first, so it starts from a fresh one.
 */
using BraneRa;
using PDF.Parser.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using static PDF.Parser.Parser.PdfParser;

namespace PDF.Engine {
    public abstract class DataModulParser : DbConnectionBase, IParserModul {
        private IParser parser;
        /// <summary>
        /// Created on first access; after ClearParser the next access builds a new instance.
        /// </summary>
        protected IParser Parser => parser ??= CreateParser();
        protected string LogDir { get; }
        protected string ErrDir { get; }
        public IFormView View { get; set; }
        public Action<object, ParserFileInfo> DoAfterMove { get; set; }
        public object DoAfterMoveParam { get; set; }
        public string VorlagenDir { get; }

        protected DataModulParser(DbController ctrl) : base(ctrl) {
            // The configuration must implement IPdfConfiguration, otherwise the cast throws and
            // the module cannot be constructed.
            VorlagenDir = ((IPdfConfiguration)Controller.DevInfo.Config).PdfVorlagenPath;
            LogDir = ((IPdfConfiguration)Controller.DevInfo.Config).PdfProtokolle;
            ErrDir = ((IPdfConfiguration)Controller.DevInfo.Config).PdfErr;
        }

        public LorleVel.PropertyList GetProperties() {
            return Parser.Doc.Properties;
        }

        public IParserConfig GetConfig(int nr) {
            return Parser.GetConfig(nr);
        }

        public List<string> GetProperty(FileInfo frmFile, string property) {
            if (Parser.OpenParserDocument(frmFile) == false)
                return null;
            return Parser.Doc?.GetSplittedStringProperty(property);
        }

        public virtual List<string> GetRequiredFileNames(FileInfo fileInfo) {
            if (Parser.OpenParserDocument(fileInfo) == false)
                return null;
            List<string> ret = new List<string>();
            // Config file names from the /CONFIGFILES property come first, followed by the
            // document's own required files.
            List<string> conf = Parser.Doc.GetSplittedStringProperty("/CONFIGFILES");
            foreach (string item in conf) {
                ret.Add(item);
            }

            ret.AddRange(Parser.Doc.GetRequiredFiles());
            return ret;
        }

        protected abstract IParser CreateParser();

        protected void ClearParser() {
            parser = null;
        }

        public void Prepare(FileInfo fi) {
            // Clearing first makes the document open in a new parser instance instead of one
            // holding an earlier document.
            ClearParser();
            Parser.OpenParserDocument(fi);
        }

        public abstract ParserFileInfo MoveData(object progresshandler);

        public ParserFileInfo FillDocument(FileInfo fi, object target, IBefundParams masterRec, object progressHandler) {
            var result = Parser.Fill(fi, target, masterRec, (IProgressHandler)progressHandler);
            // Notifies the controller after filling, whatever the fill result.
            Controller.InvokeNotifyChange(10005, 0);
            return result;
        }

        /// <summary>
        /// Takes the text after the last underscore of the file name, without its extension, as the
        /// id; for example befund_123.pdf gives 123. A name without a numeric tail, such as
        /// report.pdf, fails to parse and yields null.
        /// </summary>
        protected int? GetIdFromFilename(string filename) {
            try {
                string name = Path.GetFileNameWithoutExtension(filename);
                if (name != null) {
                    string[] split = name.Split('_');
                    string id = split.Length > 0 ? split[split.Length - 1] : name;
                    return int.Parse(id);
                }
            } catch {
            }
            return null;
        }

        public IBefundParams GetMasterRec() {
            return Parser.GetPreservedmasterRec();
        }

        public virtual List<string> GetMasterParams(FileInfo fi) {
            // The open result is ignored; if the parser holds no document the method returns null.
            Parser.OpenParserDocument(fi);
            return Parser.Doc?.GetSplittedStringProperty("/PARAMS");
        }

        public System.Threading.Tasks.Task OnReconnect() {
            return Task.CompletedTask;
        }

        public System.Threading.Tasks.Task OnDisconnect() {
            return Task.CompletedTask;
        }
    }
}
