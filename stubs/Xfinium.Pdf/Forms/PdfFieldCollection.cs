// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Forms.PdfFieldCollection): form fields read by PdfSharpCore.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xfinium.Pdf.Forms
{
    public class PdfFieldCollection : IEnumerable<PdfField>
    {
        readonly List<PdfField> fields;

        internal PdfFieldCollection(List<PdfField> fields)
        {
            this.fields = fields;
        }

        public int Count => fields.Count;

        public PdfField this[int index] => fields[index];

        /// <summary>The field with that full name; null where there is none.</summary>
        public PdfField this[string name] => fields.FirstOrDefault(f => f.Name == name);

        public IEnumerator<PdfField> GetEnumerator() => fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
