// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.PdfPageCollection): the pages of a PdfFixedDocument, kept by PdfSharpCore.
using System.Collections;
using System.Collections.Generic;

namespace Xfinium.Pdf
{
    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfFixedDocument document;
        readonly List<PdfPage> pages;

        internal PdfPageCollection(PdfFixedDocument document)
        {
            this.document = document;
            pages = new List<PdfPage>();
            foreach (var page in document.Inner.Pages)
                pages.Add(new PdfPage(page, document));
        }

        public int Count => pages.Count;

        public PdfPage this[int index] => pages[index];

        /// <summary>Appends a page taken from another file (PdfFile.ExtractPage) with its form fields.</summary>
        public void Add(PdfPage page)
        {
            page.MoveTo(document);
            pages.Add(page);
        }

        public IEnumerator<PdfPage> GetEnumerator() => pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
