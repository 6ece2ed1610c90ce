// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Core.Cos.PdfCosPrimitive): a PDF value, handed on to PdfSharpCore as a PdfItem.
using PdfSharpCore.Pdf;

namespace Xfinium.Pdf.Core.Cos
{
    public abstract class PdfCosPrimitive
    {
        internal abstract PdfItem ToPdfItem();
    }
}
