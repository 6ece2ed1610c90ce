// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Core.Cos.PdfCosString): a PDF text string, handed on to PdfSharpCore's PdfString.
using PdfSharpCore.Pdf;

namespace Xfinium.Pdf.Core.Cos
{
    public class PdfCosString : PdfCosPrimitive
    {
        public PdfCosString(string value)
        {
            Value = value ?? "";
        }

        public string Value { get; }

        public override string ToString() => Value;

        internal override PdfItem ToPdfItem() => new PdfString(Value, PdfStringEncoding.Unicode);
    }
}
