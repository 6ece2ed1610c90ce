// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.PdfJavaScriptBlock): a named document-level script;
// PdfFixedDocument reads and writes it through PdfSharpCore.
namespace Xfinium.Pdf
{
    public class PdfJavaScriptBlock
    {
        public string Name { get; set; }

        public string SourceCode { get; set; }
    }
}
