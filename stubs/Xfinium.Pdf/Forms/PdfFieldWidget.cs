// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Forms.PdfFieldWidget): a field's widget annotation, a PdfSharpCore dictionary.
using PdfSharpCore.Pdf;
using Xfinium.Pdf.Actions;

namespace Xfinium.Pdf.Forms
{
    public class PdfFieldWidget
    {
        readonly PdfDictionary dict;

        internal PdfFieldWidget(PdfDictionary dict)
        {
            this.dict = dict;
        }

        /// <summary>The action on releasing the mouse button over the widget (/AA /U).</summary>
        public PdfAction MouseUp
        {
            get => PdfAction.GetTrigger(dict, "/U");
            set => PdfAction.SetTrigger(dict, "/U", value);
        }
    }
}
