/*
 * One PDF page as a container whose subcontrols are created once from the page's form fields. The
 * returned lists are copies, so callers cannot change SubControls through them. RemoveField
 * changes both SubControls and the page's field collection. HasValue is true when no subfield
 * still requires a value, and RefreshMandatory derives the page's Mandatory from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDF.Parser.Interfaces;
using Xfinium.Pdf;

namespace PDF.Parser.ParserControls
{
    /// <summary>
    /// Seite eines PDF-Dokuments mit ihren Formularfeldern
    /// </summary>
    public class PdfTab : PdfBaseControl, IParserContainerControl
    {
        private readonly PdfPage page;

        public PdfTab(PdfPage page)
        {
            this.page = page;
            SubControls = page.Fields.Select(p => (IParserControl)new PdfFieldControl(p)).ToList();
        }

        public override string Name { get; set; } = "";

        public override FieldType FieldType => FieldType.Tab;

        public override object Value { get; set; }

        public override object Control => page;

        /// <summary>
        /// A page has no value of its own. A page without fields counts as having one.
        /// </summary>
        public override bool HasValue => !SubControls.Any(p => p.RequiresValue);

        public List<IParserControl> SubControls { get; }

        /// <summary>das Dokument, dem die Seite meldet, ob sie noch Pflichtfelder ohne Wert hat</summary>
        public IParserMandatoryCollection MandatoryListener { get; set; }

        public List<IParserControl> GetAllControls()
        {
            return new List<IParserControl>(SubControls);
        }

        public List<IParserControl> GetAllTemplateFieldCompatibles()
        {
            return GetAllControls();
        }

        /// <summary>nimmt das Feld aus der Seite und aus dem Dokument</summary>
        public void RemoveField(string fieldname)
        {
            // The match is case-insensitive and takes the first hit, so with duplicate names each
            // call removes one field.
            var control = SubControls.FirstOrDefault(p => string.Equals(p.Name, fieldname, StringComparison.OrdinalIgnoreCase));
            if (control == null)
                return;
            SubControls.Remove(control);
            // Control of a PdfFieldControl is its PdfField, so the cast holds for controls built
            // in the constructor.
            page.Fields.Remove((Xfinium.Pdf.Forms.PdfField)control.Control);
        }

        public List<IParserField> GetAllFields()
        {
            return new List<IParserField>(SubControls);
        }

        public List<IParserField> GetNextLevelFields()
        {
            return GetAllFields();
        }

        public bool Invisible => !Visible;

        public void RefreshMandatory(bool childIsMandatory)
        {
            // With childIsMandatory false and one mandatory subfield empty, HasValue is false, so
            // the page becomes mandatory.
            Mandatory = childIsMandatory || !HasValue;
        }
    }
}
