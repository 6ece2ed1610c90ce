/*
 * Adapts one PDF form field to the parser control interface. Name, the read-only flag and the
 * value are forwarded to the wrapped field, which is also exposed as Control, so Initialized is
 * true whenever a field was given.
 */
using PDF.Parser.Interfaces;
using Xfinium.Pdf.Forms;

namespace PDF.Parser.ParserControls
{
    /// <summary>
    /// Formularfeld (AcroForm) einer PDF-Seite; der Wert ist der des Feldes (Text, bei Kontrollkästchen angehakt ja/nein)
    /// </summary>
    public class PdfFieldControl : PdfBaseControl
    {
        private readonly PdfField pdfField;

        public PdfFieldControl(PdfField field)
        {
            pdfField = field;
        }

        public override string Name
        {
            get => pdfField.Name;
            set => pdfField.Name = value;
        }

        public override FieldType FieldType => FieldType.Field;

        public override bool ReadOnly
        {
            get => pdfField.ReadOnly;
            set => pdfField.ReadOnly = value;
        }

        public override object Value
        {
            get => pdfField.Value;
            set => pdfField.Value = value;
        }

        public override object Control => pdfField;
    }
}
