// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Forms.PdfFieldCollection): form fields read by PdfSharpCore;
// removing one takes it out of its document.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xfinium.Pdf.Forms
{
    public class PdfFieldCollection : IEnumerable<PdfField>
    {
        readonly List<PdfField> fields;
        readonly PdfFixedDocument document;

        internal PdfFieldCollection(List<PdfField> fields, PdfFixedDocument document = null)
        {
            this.fields = fields;
            this.document = document;
        }

        public int Count => fields.Count;

        public PdfField this[int index] => fields[index];

        /// <summary>The field with that full name; null where there is none.</summary>
        public PdfField this[string name] => fields.FirstOrDefault(f => f.Name == name);

        /// <summary>Takes the field out of the collection and, where the collection belongs to a document, out of the
        /// document too (PdfFixedDocument.RemoveField).</summary>
        public void Remove(PdfField field)
        {
            fields.Remove(field);
            document?.RemoveField(field);
        }

        public IEnumerator<PdfField> GetEnumerator() => fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
