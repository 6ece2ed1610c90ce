// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Forms.PdfDocumentForm): the document's AcroForm as PdfSharpCore reads it.
using System.Collections.Generic;
using PdfSharpCore.Pdf;

namespace Xfinium.Pdf.Forms
{
    public class PdfDocumentForm
    {
        readonly PdfFixedDocument document;

        internal PdfDocumentForm(PdfFixedDocument document)
        {
            this.document = document;
        }

        /// <summary>All terminal fields of the AcroForm; null where the document has no AcroForm.</summary>
        public PdfFieldCollection Fields
        {
            get
            {
                var roots = document.AcroForm?.Elements.GetArray("/Fields");
                if (roots == null)
                    return null;
                var list = new List<PdfField>();
                Collect(roots, list);
                return new PdfFieldCollection(list, document);
            }
        }

        void Collect(PdfArray nodes, List<PdfField> list)
        {
            for (var i = 0; i < nodes.Elements.Count; i++)
            {
                var node = nodes.Elements.GetDictionary(i);
                if (node == null)
                    continue;
                if (PdfField.IsTerminal(node))
                    list.Add(document.FieldFor(node));
                else
                    Collect(node.Elements.GetArray("/Kids"), list);
            }
        }
    }
}
