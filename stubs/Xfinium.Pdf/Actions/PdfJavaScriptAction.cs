// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Actions.PdfJavaScriptAction): a /JavaScript action dictionary
// handed on to PdfSharpCore; changing Script changes the dictionary it is stored as.
using PdfSharpCore.Pdf;

namespace Xfinium.Pdf.Actions
{
    public class PdfJavaScriptAction : PdfAction
    {
        public PdfJavaScriptAction() : base(new PdfDictionary())
        {
            Dictionary.Elements.SetName("/Type", "/Action");
            Dictionary.Elements.SetName("/S", "/JavaScript");
        }

        internal PdfJavaScriptAction(PdfDictionary dictionary) : base(dictionary)
        {
        }

        public string Script
        {
            get => Text(Dictionary.Elements["/JS"]);
            set => Dictionary.Elements["/JS"] = new PdfString(value ?? "", PdfStringEncoding.Unicode);
        }
    }
}
