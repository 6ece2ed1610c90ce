using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using PDF.Engine.FunctionHandler;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;
using PDF.Parser.Parser;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using ScriptEngine;
using Xunit;

namespace AlvaDor.Tests
{
    // Findings (Befunde) as the data modules make them: PdfParser fills an AcroForm PDF, FormParser a .frm form in its
    // view, both from the template configuration befund.xml, whose field scripts the script engine runs against the
    // form data (the data modul "ParserDataObjekt"); the write-back scripts put the edited values into the records.
    public class FormParserTests : IDisposable
    {
        private const string Config = @"<MainConfig Version='1'><TemplatePages><TemplatePage PageNr='0'><TemplateFields>
  <TemplateField TemplateName='NAME'>
    <Script>VALUE = [MasterRecord.Objekt]; P = ADDPROPERTY('OBJEKT', [MasterRecord.Objekt]);</Script>
    <WritebackScript>OBJEKT.NAME = This.VALUE;</WritebackScript>
  </TemplateField>
  <TemplateField TemplateName='DATUM'><Script>VALUE = DATE([FEUERSTAETTE.PRUEFDATUM]);</Script></TemplateField>
  <TemplateField TemplateName='OK'>
    <Script>VALUE = EQUALS([FEUERSTAETTE.BRENNSTOFF], 'Gas');</Script>
    <WritebackScript>WRITEBACK = This.VALUE; FEUERSTAETTE.GEPRUEFT = 'J';</WritebackScript>
  </TemplateField>
</TemplateFields></TemplatePage></TemplatePages></MainConfig>";

        private const string Frm = @"<Formular>
  <Properties><Property Key='/CONFIGFILES' Value='befund.xml' /><Property Key='/FORMULARNAME' Value='Befund' /></Properties>
  <Tabs><Tab Name='ALLG' Label='Allgemein'>
    <Text Name='NAME' Label='Objekt' /><Container Name='G1'><Text Name='DATUM' /></Container><CheckBox Name='OK' />
  </Tab></Tabs>
</Formular>";

        private readonly string dir = Directory.CreateTempSubdirectory("befund").FullName;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        private readonly Befunddaten data = new Befunddaten();

        public FormParserTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-AT");
            data.DeleteFolder = Directory.CreateDirectory(Path.Combine(dir, "DEL")).FullName;
            data.Felder["FEUERSTAETTE.PRUEFDATUM"] = new DateTime(2024, 3, 15);
            data.Felder["FEUERSTAETTE.BRENNSTOFF"] = "Gas";
            File.WriteAllText(Path.Combine(dir, "befund.xml"), Config);
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PdfParserFillsTheAcroFormFromTheFieldScripts()
        {
            var befund = FillPdf();

            var doc = PdfReader.Open(befund, PdfDocumentOpenMode.Import);
            var fields = doc.AcroForm.Fields;
            Assert.Equal(("W-1234", "15.03.2024", "/Yes"),
                (fields["NAME"].Elements.GetString("/V"), fields["DATUM"].Elements.GetString("/V"), fields["OK"].Elements.GetName("/V")));
            Assert.Equal("W-1234", doc.Info.Elements.GetString("/OBJEKT"));
            Assert.Equal((3, null), (doc.Pages[0].Annotations.Count, fields["HINWEIS"]));
        }

        [Fact]
        public void PdfParserWritesAnEditedFindingBack()
        {
            var befund = FillPdf();
            var doc = PdfReader.Open(befund, PdfDocumentOpenMode.Modify);
            doc.AcroForm.Fields["NAME"].Elements["/V"] = new PdfString("Neu");
            doc.AcroForm.Fields["OK"].Elements.SetName("/V", "/Off");
            doc.Save(befund);

            var result = new PdfParser(new Provider(data), dir).MoveData(new FileInfo(befund), dir, Path.Combine(dir, "LOG"), null);

            Assert.Equal(ParserSucess.MovedBack, result.Success);
            Assert.Equal("W-1234", result.MasterRec.Objekt);
            Assert.Equal("Neu", ((Objekt)data.Saetze["OBJEKT"]).Name);
            Assert.False(data.Saetze.ContainsKey("FEUERSTAETTE"));
            Assert.True(data.Gespeichert);
            Assert.True(File.Exists(Path.Combine(dir, "LOG", "4711.pdf")));
        }

        [Fact]
        public void FormParserFillsTheViewAndWritesBackWhenStored()
        {
            File.WriteAllText(Path.Combine(dir, "befund.frm"), Frm);
            var view = new Ansicht();

            var result = new FormParser(new Provider(data), dir).Fill(new FileInfo(Path.Combine(dir, "befund.frm")), view, new RecObj { Objekt = "W-1234" }, null);

            Assert.Equal((ParserSucess.Created, ParserFileInfoType.FORMULAR, "Befund", true), (result.Success, result.IsFormular, result.FormularName, view.Shown));
            var controls = view.Tabs.Single().GetAllControls().ToDictionary(p => p.Name);
            Assert.Equal(("W-1234", "15.03.2024", true), (controls["NAME"].Value, controls["DATUM"].Value, controls["OK"].Value));

            controls["NAME"].Value = "Neu";
            Assert.True(view.Store());
            Assert.Equal(("Neu", "J"), (((Objekt)data.Saetze["OBJEKT"]).Name, ((Feuerstaette)data.Saetze["FEUERSTAETTE"]).Geprueft));
        }

        // a template with the text fields NAME and DATUM, the check box OK and the field HINWEIS that is removed on
        // filling (mapping name REMOVE), filled into DAT/4711.pdf
        private string FillPdf()
        {
            var template = new PdfDocument();
            var page = template.AddPage();
            var fields = new PdfArray(template);
            foreach (var (name, type) in new[] { ("NAME", "/Tx"), ("DATUM", "/Tx"), ("OK", "/Btn"), ("HINWEIS", "/Tx") })
            {
                var field = new PdfDictionary(template);
                field.Elements.SetName("/Type", "/Annot");
                field.Elements.SetName("/Subtype", "/Widget");
                field.Elements.SetName("/FT", type);
                field.Elements.SetString("/T", name);
                if (name == "HINWEIS")
                    field.Elements.SetString("/TM", "REMOVE");
                field.Elements["/Rect"] = new PdfRectangle(new XRect(50, 700 - 40 * fields.Elements.Count, 200, 20));
                field.Elements.SetReference("/P", page);
                template.Internals.AddObject(field);
                fields.Elements.Add(field.Reference);
            }
            page.Elements["/Annots"] = new PdfArray(template, fields.Elements.ToArray());
            var acroForm = new PdfDictionary(template);
            acroForm.Elements["/Fields"] = fields;
            template.Internals.Catalog.Elements["/AcroForm"] = acroForm;
            template.Info.Elements.SetString("/CONFIGFILES", "befund.xml");
            template.Save(Path.Combine(dir, "befund.pdf"));

            var befund = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "DAT")).FullName, "4711.pdf");
            var result = new PdfParser(new Provider(data), dir).Fill(new FileInfo(Path.Combine(dir, "befund.pdf")), befund, new RecObj { Objekt = "W-1234" }, null);
            Assert.Equal(ParserSucess.Created, result.Success);
            return befund;
        }

        private class Objekt : RecordBase
        {
            public string Name { get; set; }
        }

        private class Feuerstaette : RecordBase
        {
            public string Geprueft { get; set; }
        }

        private class Provider : IDataModulProvider
        {
            private readonly Befunddaten data;

            public Provider(Befunddaten data) => this.data = data;

            public IDataModul UsedDataModul { get; set; }
            public IDataModul GetDataModul(string modulName) => modulName == "ParserDataObjekt" ? data : null;
            public IDataModul CreateDataModul(string moduleName) => throw new NotSupportedException();
        }

        // The form data of one finding: field values by TABLE.FIELD, the records written back, with the engine's
        // data functions ([MasterRecord.X], [TABLE.FIELD], ADDPROPERTY) as the data modul gives them.
        private class Befunddaten : IParserData
        {
            public readonly Dictionary<string, object> Felder = new Dictionary<string, object>();
            public readonly Dictionary<string, IRecBase> Saetze = new Dictionary<string, IRecBase>();
            public string DeleteFolder;
            public bool Gespeichert;
            private readonly FormDataPreserver preserver = new FormDataPreserver();
            private IParser parser;

            public Dictionary<string, object> Globals { get; } = new Dictionary<string, object>();
            public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
            public IBefundParams MasterRec { get; set; }
            public IRec CurrentRecord { get; set; }
            public object ExchangeObject { get; set; }

            public void AddFunctionHandler(List<IScriptFunctionHandler> handlers) => handlers.Add(new DataFunctionHandler(this));
            public object GetFieldValue(string fieldName) => Felder.TryGetValue(fieldName, out var value) ? value : GetGlobal(fieldName);
            public object GetGlobal(string key) => Globals.TryGetValue(key.ToUpper(), out var value) ? value : null;
            public void AddGlobal(string key, object global) => Globals[key] = global;
            public void AddProperty(string key, object value) => Properties[key] = value;
            public void Prepare() => Globals.Clear();
            public void Subscribe(IParser observer) => parser = observer;
            public string GetDeleteFolder() => DeleteFolder;
            public bool PostAll(ParserFileInfo destInfo, List<IRecBase> recordsToRefresh) => Gespeichert = true;
            public void LoadPreservedValue(IParserControl currentControl) => preserver.LoadPreservedValue(MasterRec, currentControl);
            public void PreserveData() => preserver.PreserveData(parser.GetPreservedmasterRec(), parser.Doc.DocView.Tabs);

            public IRecBase GetNewRecord(ParserRecord pf, string parameter = "")
            {
                if (!Saetze.TryGetValue(pf.Properties[0], out var rec))
                    Saetze[pf.Properties[0]] = rec = pf.Properties[0] == "OBJEKT" ? new Objekt() : new Feuerstaette();
                return rec;
            }

            public void InsertRecord(IRecBase rec) => throw new NotSupportedException();
            public void PrepareParams(IRecordList recList, IDataTransaction trans, ParserTable table = null) => throw new NotSupportedException();
            public bool PostAllSeperately(ParserFileInfo destInfo) => throw new NotSupportedException();
            public bool SetMasterTable(ParserTable table) => throw new NotSupportedException();
            public void AddSqlTable(ParserTable pt) => throw new NotSupportedException();
            public IList FillTable(string tableName, object[] parameter) => throw new NotSupportedException();
            public IRec GetCloneRecord(IRec rec) => throw new NotSupportedException();
            public int GetNewId() => throw new NotSupportedException();
            public IRec GetNewRecord(string tableName, string parameter) => throw new NotSupportedException();
            public object GetObject(int objectTyp, object[] param) => throw new NotSupportedException();
            public object GetSettings(string field) => throw new NotSupportedException();
            public object GetVarOrTable(string tableName) => throw new NotSupportedException();
            public IList GetSqlTable(string name, string sql) => throw new NotSupportedException();
            public IList GetTable(string tableName) => throw new NotSupportedException();
            public IList GetTable(string tableName, FilterConditions conditions) => throw new NotSupportedException();
            public object HandleAction(int actionid, object parameter) => throw new NotSupportedException();
            public object RequestDefaults(IRec rec, string when) => throw new NotSupportedException();
            public void SetLookupTable(IRec recs) => throw new NotSupportedException();
            public void SetTable(IRec recs) => throw new NotSupportedException();
            public void ShowMessage(string message, string caption) => throw new NotSupportedException();
        }

        // The form's view as the app's FrmContainer builds it: a control for each tab and field; Store() is the
        // user's save button.
        private class Ansicht : Feld, IFormView
        {
            public Ansicht() : base(null)
            {
            }

            public bool Shown { get; private set; }
            public List<IParserContainerControl> Tabs { get; } = new List<IParserContainerControl>();
            public event StoreFormEventHandler OnStoreForm;
            public event StoreFormEventHandler OnCancelForm;

            public object AddTab(FormTab tabName)
            {
                var tab = new Feld(tabName);
                Tabs.Add(tab);
                return tab;
            }

            public IParserControl AddControl(object father, FormField field)
            {
                var control = new Feld(field);
                ((Feld)father).SubControls.Add(control);
                return control;
            }

            public void Show() => Shown = true;
            public bool Store() => OnStoreForm(this, new StoreFormEventArgs());
        }

        private class Feld : IParserContainerControl
        {
            public Feld(FormField field)
            {
                Name = field?.Name;
                FieldName = field?.FieldName;
            }

            public string Name { get; set; }
            public string FieldName { get; }
            public object Value { get; set; }
            public TemplateField SavedTemplateField { get; set; }
            public Dictionary<INJECTIONTYPE, string> DocFunctions { get; set; } = new Dictionary<INJECTIONTYPE, string>();
            public List<IParserControl> SubControls { get; } = new List<IParserControl>();
            public bool Mandatory { get; set; }
            public int RowConfig { get; set; }
            public FieldType FieldType => FieldType.Field;
            public bool ReadOnly { get; set; }
            public int FieldWidth { get; set; }
            public bool Visible { get; set; }
            public object FieldTag { get; set; }
            public object Control => this;
            public bool Initialized => true;
            public bool HasValue => Value != null;
            public bool RequiresValue => Mandatory && !HasValue;
            public bool Invisible => !Visible;

            public List<IParserControl> GetAllControls() => SubControls.SelectMany(p => new[] { p }.Concat(((Feld)p).GetAllControls())).ToList();
            public List<IParserControl> GetAllTemplateFieldCompatibles() => GetAllControls().Where(p => ((Feld)p).SubControls.Count == 0).ToList();
            public List<IParserField> GetAllFields() => GetAllControls().Cast<IParserField>().ToList();
            public List<IParserField> GetNextLevelFields() => SubControls.Cast<IParserField>().ToList();
            public void Init() => Visible = true;
            public void DetachEvents() => DocFunctions.Clear();
            public void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function) => throw new NotSupportedException();
            public void HandleAction(IList<object> parameter) => throw new NotSupportedException();
            public void RemoveField(string fieldname) => throw new NotSupportedException();
            public void RefreshMandatory(bool childIsMandatory) => throw new NotSupportedException();
        }
    }
}
