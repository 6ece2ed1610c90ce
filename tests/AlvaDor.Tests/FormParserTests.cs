/*
 * Runs the finding parsers end to end on a seeded device database. Each test gets its own data
 * folder holding one object with its person, address, place and gas fireplace, plus befund.xml in
 * the templates folder. The PDF test builds an AcroForm template in code, fills it, edits the
 * saved file and moves the data back. The .frm test fills a minimal in-memory view and saves
 * through it. A third test checks how BefundParams finds the party id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LorleVel;
using MDPlattformAdapter;
using MeldaVex.DBLoader;
using PDF.Engine;
using PDF.Engine.DataModuls;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;
using PDF.Parser.Parser;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using ScriptEngine;
using JALVORO.Controller;
using Xunit;

namespace AlvaDor.Tests
{
    // Findings (Befunde) as the program makes them on the device: FormularSelector picks the data module by the
    // template's extension (DataModulPdf for an AcroForm PDF, DataModulFormular for a .frm form in its view); the parser
    // fills the fields through the form data module ParserDataObjekt, whose record sets read the object's records from
    // the database (the master table of the configuration befund.xml names the object), and the field scripts run in the
    // script engine; write-back scripts put edited values into the records, which are stored in the database.
    [Collection("Android data folder")]
    public class FormParserTests : IDisposable
    {
        private const string Config = @"<MainConfig Version='1'><TemplatePages><TemplatePage PageNr='0'><TemplateFields>
  <TemplateField TemplateName='NAME'><Script>VALUE = [OBJEKT.SPERSON.NAME1] || ', ' || [OBJEKT.SORT.ORT];</Script></TemplateField>
  <TemplateField TemplateName='DATUM'><Script>VALUE = DATE([FEUERSTAETTE.LETZTEPRUEFUNG]);</Script></TemplateField>
  <TemplateField TemplateName='OK'><Script>VALUE = EQUALS([FEUERSTAETTE.BRENNSTOFFART], 'G');</Script></TemplateField>
  <TemplateField TemplateName='NOTIZ'>
    <Script>VALUE = [FEUERSTAETTE.NOTIZ];</Script>
    <WritebackScript>FEUERSTAETTE.ID = [FEUERSTAETTE.ID]; FEUERSTAETTE.NOTIZ = This.VALUE;</WritebackScript>
  </TemplateField>
  <TemplateField TemplateName='FREITEXT'><WritebackScript>OBJEKT.ID = [OBJEKT.ID]; OBJEKT.FREITEXT = This.VALUE;</WritebackScript></TemplateField>
</TemplateFields></TemplatePage></TemplatePages>
<ParserTables><ParserTable TableName='BEFUND' Master='true'>
  <SqlSelect>SELECT NUMMER OBJEKT FROM OBJEKT WHERE NUMMER=@OBJEKT</SqlSelect>
  <Parameters><Parameter Name='@OBJEKT' Script='[MasterRecord.Objekt]' /></Parameters>
</ParserTable><ParserTable TableName='OBJEKT' /><ParserTable TableName='FEUERSTAETTE' /></ParserTables></MainConfig>";

        /// <summary>
        /// CONFIGFILES ties the form to befund.xml, and FORMULARNAME becomes the result's
        /// FormularName. DATUM sits inside container G1, so the view has to expose nested controls.
        /// NOTIZ is not on the form.
        /// </summary>
        private const string Frm = @"<Formular>
  <Properties><Property Key='/CONFIGFILES' Value='befund.xml' /><Property Key='/FORMULARNAME' Value='Befund' /></Properties>
  <Tabs><Tab Name='ALLG' Label='Allgemein'>
    <Text Name='NAME' Label='Objekt' /><Container Name='G1'><Text Name='DATUM' /></Container><CheckBox Name='OK' /><Text Name='FREITEXT' />
  </Tab></Tabs>
</Formular>";

        /// <summary>
        /// The folder is created at once so that the constructor can seed it. Dispose deletes it
        /// with everything in it.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvador-befund-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Holds the culture the test started with; Dispose puts it back because the constructor
        /// changes the current culture.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        private readonly ControllerMobile ctrl;
        private readonly string vorlagen;

        public FormParserTests()
        {
            // The asserted date 15.03.2024 is the de-AT format of LETZTEPRUEFUNG.
            CultureInfo.CurrentCulture = new CultureInfo("de-AT");
            // object W-1234 of Huber in Graz with its gas boiler, last checked on 15 March 2024
            ctrl = new ControllerMobile(TestDevice.Start(dir, @"
                INSERT INTO ORT (ID, PLZ, ORT) VALUES (30, '8010', 'Graz');
                INSERT INTO ADRESSE (ID, STRASSE, ORT) VALUES (20, 'Hauptplatz', 30);
                INSERT INTO PERSON (ID, NAME1, ADRESSE) VALUES (10, 'Huber', 20);
                INSERT INTO OBJEKT (NUMMER, ID, BEWOHNER) VALUES ('W-1234', 5, 10);
                INSERT INTO FEUERSTAETTE (OBJEKT, ID, BEZEICHNUNG, BRENNSTOFFART, LETZTEPRUEFUNG, NOTIZ) VALUES ('W-1234', 40, 'Therme', 'G', '2024-03-15', 'alt');"), null);
            // the device's folders: the templates, and TEMP/DEL, whose files the PDF parser clears after saving
            vorlagen = Directory.CreateDirectory(ctrl.DevInfo.Config.PdfVorlagenPath).FullName;
            Directory.CreateDirectory(Path.Combine(ctrl.DevInfo.Config.TempPath, "DEL"));
            // The PDF's document info and the .frm's property both name befund.xml, so the tests
            // place it in the templates folder.
            File.WriteAllText(Path.Combine(vorlagen, "befund.xml"), Config);
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Single() throws unless the query yields exactly one value, so every check also proves
        /// there is exactly one row.
        /// </summary>
        private object Sql(string sql) => TestDevice.Query(dir, sql).Single();

        /// <summary>
        /// FormularSelector picks the module from the template's extension. Callers cast to the
        /// module they expect, so a wrong pick fails with InvalidCastException.
        /// </summary>
        private IParserModul Modul(string template) =>
            ((FormularSelector)ctrl.DataProvider.GetDataModul("FormularSelector")).GetParserModul(new FileInfo(Path.Combine(vorlagen, template)));

        [Fact]
        public void PdfIsFilledFromTheDatabaseSavedAndAnEditedNoteIsWrittenBack()
        {
            WritePdfTemplate();
            var modul = (DataModulPdf)Modul("befund.pdf");
            // saved in the data folder's DAT under the next id, as the finding's file name
            var befund = Path.Combine(Directory.CreateDirectory(Path.Combine(ctrl.DevInfo.Config.DataPath, "DAT")).FullName,
                ((FormularSelector)ctrl.DataProvider.GetDataModul("FormularSelector")).GetNewFileName() + ".pdf");

            // The PDF module takes a target path, while the .frm module below takes a view. Objekt
            // W-1234 feeds the master table's parameter.
            var result = modul.FillDocument(new FileInfo(Path.Combine(vorlagen, "befund.pdf")), befund, new BefundParams(ctrl) { Objekt = "W-1234" }, null);

            Assert.Equal(ParserSucess.Created, result.Success);
            var doc = PdfReader.Open(befund, PdfDocumentOpenMode.Modify);
            var fields = doc.AcroForm.Fields;
            // OK is a /Btn field, so its value is the name /Yes, read with GetName. The text
            // fields hold strings.
            Assert.Equal(("Huber, Graz", "15.03.2024", "/Yes", "alt"), (fields["NAME"].Elements.GetString("/V"), fields["DATUM"].Elements.GetString("/V"),
                fields["OK"].Elements.GetName("/V"), fields["NOTIZ"].Elements.GetString("/V")));
            // The filled file carries the object number in its document info. HINWEIS, marked
            // REMOVE, is gone from the fields, so looking it up gives null.
            Assert.Equal(("W-1234", null), (doc.Info.Elements.GetString("/OBJEKT"), fields["HINWEIS"]));

            // The note edited and saved here stands for the user's change. MoveData then reads the
            // saved file and runs the NOTIZ write-back script.
            fields["NOTIZ"].Elements["/V"] = new PdfString("Abgasrohr erneuert");
            doc.Save(befund);
            Assert.True(modul.MoveData(new FileInfo(befund), null));
            Assert.Equal("Abgasrohr erneuert", Sql("SELECT NOTIZ FROM FEUERSTAETTE WHERE ID=40"));
            // the change goes to the office in the change log
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM CHANGES WHERE TABID=23 AND REFERENZID=40"));
        }

        [Fact]
        public void TheFindingsPartyIsLoadedFromItsChimneyOrItsService()
        {
            // Chimney R1 (id 41) is linked to fireplace 40, which carries party 7. The VW_LEISTUNG
            // row with KBID 42 carries party 8.
            TestDevice.Execute(dir, @"INSERT INTO RAUCHFANG (OBJEKT, BEZEICHNUNG, ID) VALUES ('W-1234', 'R1', 41);
                UPDATE FEUERSTAETTE SET RAUCHFANG = 'R1', PARTEIID = 7 WHERE ID = 40;
                INSERT INTO VW_LEISTUNG (KBID, OBJEKT, PARTEIID) VALUES (42, 'W-1234', 8);");

            // The same object gives party 7 with RauchfangId 41 and party 8 with KbId 42, so
            // ParteiId follows whichever key is set.
            Assert.Equal((7, 8), (new BefundParams(ctrl) { Objekt = "W-1234", RauchfangId = 41 }.ParteiId, new BefundParams(ctrl) { Objekt = "W-1234", KbId = 42 }.ParteiId));
        }

        [Fact]
        public void FrmIsFilledInItsViewAndStoringWritesTheObjectBack()
        {
            File.WriteAllText(Path.Combine(vorlagen, "befund.frm"), Frm);
            var view = new Ansicht();

            // For a .frm the module builds its tabs and controls in the view through AddTab and
            // AddControl and marks it shown.
            var result = Modul("befund.frm").FillDocument(new FileInfo(Path.Combine(vorlagen, "befund.frm")), view, new BefundParams(ctrl) { Objekt = "W-1234" }, null);

            Assert.Equal((ParserSucess.Created, ParserFileInfoType.FORMULAR, "Befund", true), (result.Success, result.IsFormular, result.FormularName, view.Shown));
            // GetAllControls walks into container G1, which is how DATUM is found. Control names
            // must be unique, or ToDictionary throws.
            var controls = view.Tabs.Single().GetAllControls().ToDictionary(p => p.Name);
            // In the view the check box holds the boolean true, where the PDF held the name /Yes.
            Assert.Equal(("Huber, Graz", "15.03.2024", true), (controls["NAME"].Value, controls["DATUM"].Value, controls["OK"].Value));

            // Setting Value and calling Store stand for the user's entry and save. The FREITEXT
            // write-back then updates OBJEKT through the ID set in its script.
            controls["FREITEXT"].Value = "Hund im Hof";
            Assert.True(view.Store());
            Assert.Equal("Hund im Hof", Sql("SELECT FREITEXT FROM OBJEKT WHERE NUMMER='W-1234'"));
        }

        // a template with the text fields NAME, DATUM and NOTIZ, the check box OK and the field HINWEIS that is removed
        // on filling (mapping name REMOVE)
        private void WritePdfTemplate()
        {
            var template = new PdfDocument();
            var page = template.AddPage();
            var fields = new PdfArray(template);
            foreach (var (name, type) in new[] { ("NAME", "/Tx"), ("DATUM", "/Tx"), ("OK", "/Btn"), ("NOTIZ", "/Tx"), ("HINWEIS", "/Tx") })
            {
                // Each field dictionary is also its own widget annotation, so the same object is
                // listed in the page's /Annots and in the AcroForm's /Fields.
                var field = new PdfDictionary(template);
                field.Elements.SetName("/Type", "/Annot");
                field.Elements.SetName("/Subtype", "/Widget");
                field.Elements.SetName("/FT", type);
                field.Elements.SetString("/T", name);
                if (name == "HINWEIS")
                    field.Elements.SetString("/TM", "REMOVE");
                // Count is the number of fields already added, so the fields step down 40 points
                // from y 700: NAME at 700, DATUM at 660, and so on to HINWEIS at 540.
                field.Elements["/Rect"] = new PdfRectangle(new XRect(50, 700 - 40 * fields.Elements.Count, 200, 20));
                field.Elements.SetReference("/P", page);
                // Registering the dictionary as an indirect object gives it the Reference that
                // both arrays hold.
                template.Internals.AddObject(field);
                fields.Elements.Add(field.Reference);
            }
            // /Annots gets its own array of the same references, while the /Fields array goes into
            // the AcroForm.
            page.Elements["/Annots"] = new PdfArray(template, fields.Elements.ToArray());
            var acroForm = new PdfDictionary(template);
            acroForm.Elements["/Fields"] = fields;
            template.Internals.Catalog.Elements["/AcroForm"] = acroForm;
            // The document info entry names the configuration, just as the .frm's CONFIGFILES
            // property does.
            template.Info.Elements.SetString("/CONFIGFILES", "befund.xml");
            template.Save(Path.Combine(vorlagen, "befund.pdf"));
        }

        // The form's view as the app's FrmContainer builds it: a control for each tab and field; Store() is the
        // user's save button.
        private class Ansicht : Feld, IFormView
        {
            /// <summary>
            /// The null field leaves the view itself without Name or FieldName; it only collects
            /// tabs.
            /// </summary>
            public Ansicht() : base(null)
            {
            }

            public bool Shown { get; private set; }
            public List<IParserContainerControl> Tabs { get; } = new List<IParserContainerControl>();
            public event StoreFormEventHandler OnStoreForm;
            public event StoreFormEventHandler OnCancelForm;

            /// <summary>
            /// The Feld returned here is what the parser later passes back as father.
            /// </summary>
            public object AddTab(FormTab tabName)
            {
                var tab = new Feld(tabName);
                Tabs.Add(tab);
                return tab;
            }

            /// <summary>
            /// father is a tab or container returned earlier. Adding the control to its SubControls
            /// builds the tree that GetAllControls walks.
            /// </summary>
            public IParserControl AddControl(object father, FormField field)
            {
                var control = new Feld(field);
                ((Feld)father).SubControls.Add(control);
                return control;
            }

            public void Show() => Shown = true;
            /// <summary>
            /// Raises the event the module subscribed to and returns its answer. With no subscriber
            /// the call throws NullReferenceException.
            /// </summary>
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
            public bool Collapsed { get; set; }
            public IParserMandatoryCollection MandatoryListener { get; set; }

            /// <summary>
            /// Walks in pre-order: each child, then that child's descendants. Every control must be
            /// a Feld.
            /// </summary>
            public List<IParserControl> GetAllControls() => SubControls.SelectMany(p => new[] { p }.Concat(((Feld)p).GetAllControls())).ToList();
            /// <summary>
            /// Keeps only controls without children, so container G1 drops out while DATUM inside
            /// it stays.
            /// </summary>
            public List<IParserControl> GetAllTemplateFieldCompatibles() => GetAllControls().Where(p => ((Feld)p).SubControls.Count == 0).ToList();
            public List<IParserField> GetAllFields() => GetAllControls().Cast<IParserField>().ToList();
            public List<IParserField> GetNextLevelFields() => SubControls.Cast<IParserField>().ToList();
            public void Init() => Visible = true;
            public void DetachEvents() => DocFunctions.Clear();
            /// <summary>
            /// These members throw NotSupportedException, so a test that reaches one fails at once.
            /// </summary>
            public void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function) => throw new NotSupportedException();
            public void HandleAction(IList<object> parameter) => throw new NotSupportedException();
            public void RemoveField(string fieldname) => throw new NotSupportedException();
            public void RefreshMandatory(bool childIsMandatory) => throw new NotSupportedException();
        }
    }
}
