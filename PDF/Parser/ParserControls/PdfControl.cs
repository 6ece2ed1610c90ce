/*
 * Loads a PDF from a stream and wraps each page in a PdfTab once, in the constructor. Tabs and
 * both field lists are derived from that fixed list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDF.Parser.Interfaces;
using Xfinium.Pdf;

namespace PDF.Parser.ParserControls
{
    /// <summary>
    /// Das PDF-Dokument, das ein PdfParser befüllt, mit einer PdfTab je Seite
    /// </summary>
    public class PdfControl : PdfFixedDocument, IDocView
    {
        public PdfControl(Stream stream) : base(stream)
        {
            PdfPages = Pages.Select(p => new PdfTab(p)).ToList();
        }

        public List<PdfTab> PdfPages { get; }

        /// <summary>
        /// A new list is built on each call, so changes to it do not affect PdfPages.
        /// </summary>
        public List<IParserContainerControl> Tabs => PdfPages.Cast<IParserContainerControl>().ToList();

        #region IParserFieldCollection

        public List<IParserField> GetAllFields()
        {
            // Each page is followed by its own fields. Two pages with 3 and 1 fields give 6
            // entries: page 1, its 3 fields, page 2, its field.
            var fields = new List<IParserField>();
            foreach (var tab in PdfPages)
            {
                fields.Add(tab);
                fields.AddRange(tab.GetAllFields());
            }
            return fields;
        }

        public List<IParserField> GetNextLevelFields()
        {
            // Only the pages, without their fields.
            return PdfPages.Cast<IParserField>().ToList();
        }

        public string Name { get; set; }

        public string FieldName => Name;

        public bool Mandatory { get; set; }

        public int RowConfig { get; set; }

        public FieldType FieldType => FieldType.Template;

        public bool ReadOnly { get; set; }

        public int FieldWidth { get; set; }

        public bool Visible { get; set; } = true;

        public object FieldTag { get; set; }

        #endregion
    }
}
