/*
 * Runs the app through the host on a device built from the README for each test, then checks the
 * outcome on screen and in the stored data. The PDF test writes three files into the app's PDF
 * folder: a form, a template-field config and a two-field AcroForm template. It then fills the
 * form on the device and reads the written PDF back from DAT, using the file name stored in
 * BEFUND. The photo test puts one picture into a gallery database under media, imports it as a
 * finding and opens its detail. Dispose deletes the whole temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Mono.Data.Sqlite;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace AlvaDor.Tests
{
    // Findings on the README's data folder: a PDF finding filled from the database and from a form's typed
    // values, and its preview; a photo from the gallery stored as a finding.
    [Collection("Android data folder")]
    public class FindingTests : IDisposable
    {
        /// <summary>
        /// Only the path is set here; each test builds the device in it with CreateFromReadme.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "alvador-finding-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => TestDevice.Delete(dir);

        /// <summary>
        /// Starts a new host on the folder and calls TestDevice.Take with 1. The host is left on
        /// the screen from which the tests tap btnOaBefund or btnOaFoto.
        /// </summary>
        private static Host OpenObject(string dir)
        {
            var host = new Host();
            host.Start(dir);
            TestDevice.Take(host, 1);
            return host;
        }

        [Fact]
        public void APdfFindingIsWrittenWithAFieldFromTheDatabaseAndATypedOne()
        {
            TestDevice.CreateFromReadme(dir);
            var app = TestDevice.AppDir(dir);
            // the form protokoll.frm asks for a remark, written back to OBJEKT.FREITEXT, then fills the PDF template
            // pdfbefund.pdf (/OPENPDF): NAME from the database, BEMERKUNG the remark
            File.WriteAllText(Path.Combine(app, "PDF", "protokoll.frm"), "<Formular><Properties><Property Key='/CONFIGFILES' Value='protokoll.xml' />"
                + "<Property Key='/FORMULARNAME' Value='Protokoll' /><Property Key='/OPENPDF' Value='pdfbefund.pdf' /></Properties>"
                + "<Tabs><Tab Name='ALLG' Label='Allgemein'><Text Name='BEMERKUNG' Label='Bemerkung' /></Tab></Tabs></Formular>");
            // The Replace adds the BEMERKUNG field only if befund.xml contains
            // "</TemplateFields>". Every other field of befund.xml is kept as it is.
            File.WriteAllText(Path.Combine(app, "PDF", "protokoll.xml"), File.ReadAllText(Path.Combine(app, "PDF", "befund.xml")).Replace("</TemplateFields>",
                "<TemplateField TemplateName='BEMERKUNG'><Script>VALUE = [OBJEKT.FREITEXT];</Script>"
                + "<WritebackScript>OBJEKT.ID = [OBJEKT.ID]; OBJEKT.FREITEXT = This.VALUE;</WritebackScript></TemplateField></TemplateFields>"));
            // A minimal PdfSharpCore template: one page with two text widgets, NAME and BEMERKUNG.
            // Each widget is both a page annotation and an AcroForm field.
            var template = new PdfDocument();
            var page = template.AddPage();
            var fields = new PdfArray(template);
            foreach (var name in new[] { "NAME", "BEMERKUNG" })
            {
                var field = new PdfDictionary(template);
                field.Elements.SetName("/Subtype", "/Widget");
                field.Elements.SetName("/FT", "/Tx");
                field.Elements.SetString("/T", name);
                // Each rectangle moves down 40 points per field already added. NAME sits at y 700
                // and BEMERKUNG at y 660, both 200 by 20.
                field.Elements["/Rect"] = new PdfRectangle(new XRect(50, 700 - 40 * fields.Elements.Count, 200, 20));
                // Registering the dictionary as an indirect object gives it the Reference that the
                // field array stores.
                template.Internals.AddObject(field);
                fields.Elements.Add(field.Reference);
            }
            // The page's /Annots gets a new array holding the same references, so page and form
            // list the same field objects.
            page.Elements["/Annots"] = new PdfArray(template, fields.Elements.ToArray());
            template.Internals.Catalog.Elements["/AcroForm"] = new PdfDictionary(template) { Elements = { ["/Fields"] = fields } };
            // The document info carries the same /CONFIGFILES value as the form's property.
            template.Info.Elements.SetString("/CONFIGFILES", "protokoll.xml");
            template.Save(Path.Combine(app, "PDF", "pdfbefund.pdf"));

            var host = OpenObject(dir);
            host.Execute("tap btnOaBefund");
            // The add menu lists the form template as entry 2, which the next pick selects.
            Assert.Contains("2: FRM-Vorlage: | protokoll.frm", host.Execute("menu Hinzufügen"));
            host.Execute("pick listView 2");
            Assert.StartsWith("== FrmActFormular", host.Execute("menu Übernehmen"));
            host.Execute("type EditText#1 Putztür tauschen");
            // Picking title 1 after typing brings up the question whether to build the PDF;
            // answering Ja writes it.
            Assert.Contains("Wollen Sie aus den eingegebenen Daten gleich eine PDF-Datei erstellen?", host.Execute("pick TitlesList 1"));
            host.Execute("dialog Ja");

            // ID > 1 excludes the rows with IDs up to 1, and Single fails unless exactly one PDF
            // finding remains.
            var file = (string)TestDevice.Query(dir, "SELECT DATEINAME FROM BEFUND WHERE ART = 'PDF' AND ID > 1").Single();
            // Import mode is enough to read the fields. Each field's /V holds its filled value:
            // "Maier" from the database and the typed remark.
            var written = PdfReader.Open(Path.Combine(app, "DAT", file), PdfDocumentOpenMode.Import).AcroForm.Fields;
            Assert.Equal(("Maier", "Putztür tauschen"), (written["NAME"].Elements.GetString("/V"), written["BEMERKUNG"].Elements.GetString("/V")));

            // the first request of the finding's preview shows its page below the header row
            // the written finding opens in the device's viewer; back to the object
            Assert.Contains("/DAT/" + file + "\"", host.Execute("screen"));
            host.Execute("back");
            host.Execute("tap btnOaBefund");
            // Row 0 must be the file marked PDF and row 1 must be empty. Each row is indented five
            // spaces and sits on its own line.
            Assert.Matches(@"\n     0: " + file + @" \| PDF \|[^\n]*\n     1: \n", host.Execute("tap btnPreview"));
        }

        [Fact]
        public void APhotoFromTheGalleryIsStoredAsAFindingAndItsDetailShowsThePicture()
        {
            TestDevice.CreateFromReadme(dir);
            // a picture in the gallery, as the README puts one there
            var picture = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "media", "Pictures")).FullName, "putztuer.jpg");
            // A blank 40 by 30 JPEG is enough for the gallery entry.
            using (var image = new Image<Rgba32>(40, 30))
                image.SaveAsJpeg(picture);
            // The images table has the columns listed, but only _data (the picture's full path)
            // and _display_name are filled in.
            using (var db = new SqliteConnection("Data Source=" + Path.Combine(dir, "media", "external.db")))
            {
                db.Open();
                using var insert = db.CreateCommand();
                insert.CommandText = "CREATE TABLE images (_id INTEGER PRIMARY KEY AUTOINCREMENT, _data TEXT, title TEXT, _display_name TEXT, bucket_display_name TEXT, "
                    + $"datetaken INTEGER, mime_type TEXT, description TEXT, relative_path TEXT); INSERT INTO images (_data, _display_name) VALUES ('{picture}', 'putztuer.jpg')";
                insert.ExecuteNonQuery();
            }

            var host = OpenObject(dir);
            host.Execute("tap btnOaFoto");
            host.Execute("dialog Foto laden");
            // "Foto laden" lists the gallery pictures by display name; choosing one opens the
            // dialog for naming the finding.
            Assert.StartsWith("== DialogActivity", host.Execute("dialog putztuer.jpg"));
            host.Execute("type edBezeichnung Putztür");
            // Saving returns to ActFotos and stores the typed name as the single FOTO finding.
            Assert.StartsWith("== ActFotos", host.Execute("tap btnSave"));
            Assert.Equal("Putztür", TestDevice.Query(dir, "SELECT NAME FROM BEFUND WHERE ART = 'FOTO'").Single());

            // A new host starts from the stored data, so the detail below shows what was saved.
            host = OpenObject(dir);
            host.Execute("tap btnOaFoto");
            // Opening the photos shows the same dialog as before; Abbruch closes it and leaves the
            // grid.
            host.Execute("dialog Abbruch");
            var screen = host.Execute("pick gridView 0");
            Assert.Contains("txBfName TextView \"Putztür\"", screen);
            // The pattern only requires a picture of some size, not the 40 by 30 one that was
            // saved.
            Assert.Matches(@"imgView ImageView image \d+x\d+", screen);
        }
    }
}
