// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.PdfDocumentInformation): hands on to PdfSharpCore's /Info dictionary.
using PdfSharpCore.Pdf;
using Xfinium.Pdf.Core.Cos;

namespace Xfinium.Pdf
{
    public class PdfDocumentInformation
    {
        internal PdfDocumentInformation(PdfDictionary info)
        {
            CosDictionary = new PdfCosDictionary(info);
        }

        /// <summary>The /Info dictionary itself, keys with their slash ("/Title", custom keys).</summary>
        public PdfCosDictionary CosDictionary { get; }
    }
}
