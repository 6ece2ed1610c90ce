// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.PdfFile): a PDF file read by PdfSharpCore for taking pages out of it.
using System.IO;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;

namespace Xfinium.Pdf
{
    public class PdfFile
    {
        readonly PdfDocument source;

        /// <summary>Reads the whole stream from its start.</summary>
        public PdfFile(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            source = PdfReader.Open(stream, PdfDocumentOpenMode.Import);
        }

        /// <summary>A new one-page document holding that page with its form fields; the page belongs to no
        /// PdfFixedDocument until it is added to one.</summary>
        public PdfPage ExtractPage(int pageIndex)
        {
            var single = new PdfDocument();
            var page = single.Pages.Add(source.Pages[pageIndex], AnnotationCopyingType.ShallowCopy);
            foreach (var widget in PdfPage.Widgets(page))
                widget.Elements.SetReference("/P", page);
            var bytes = new MemoryStream();
            single.Save(bytes, false);
            return new PdfPage(PdfReader.Open(bytes, PdfDocumentOpenMode.Import).Pages[0], null);
        }
    }
}
