// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Actions.PdfAction): an action dictionary handed on to PdfSharpCore.
using System.Text;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Advanced;

namespace Xfinium.Pdf.Actions
{
    public abstract class PdfAction
    {
        internal readonly PdfDictionary Dictionary;

        internal PdfAction(PdfDictionary dictionary)
        {
            Dictionary = dictionary;
        }

        internal static PdfItem Resolve(PdfItem item) => item is PdfReference reference ? reference.Value : item;

        /// <summary>The action an item holds: JavaScript actions only, others are not read (null).</summary>
        internal static PdfAction FromItem(PdfItem item) =>
            Resolve(item) is PdfDictionary dict && dict.Elements.GetName("/S") == "/JavaScript" ? new PdfJavaScriptAction(dict) : null;

        /// <summary>The action of an additional-actions trigger (/AA) of a field or widget.</summary>
        internal static PdfAction GetTrigger(PdfDictionary owner, string trigger) =>
            FromItem(owner.Elements.GetDictionary("/AA")?.Elements[trigger]);

        internal static void SetTrigger(PdfDictionary owner, string trigger, PdfAction action)
        {
            var triggers = owner.Elements.GetDictionary("/AA");
            if (triggers == null)
                owner.Elements["/AA"] = triggers = new PdfDictionary(owner.Owner);
            if (action == null)
                triggers.Elements.Remove(trigger);
            else
                triggers.Elements[trigger] = action.Dictionary;
        }

        /// <summary>A text string, or a text stream (UTF-16 with its byte order mark, else PDFDocEncoding taken as Latin-1).</summary>
        internal static string Text(PdfItem item)
        {
            item = Resolve(item);
            if (item is PdfString s)
                return s.Value;
            var bytes = (item as PdfDictionary)?.Stream?.UnfilteredValue;
            if (bytes == null)
                return null;
            return bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF
                ? Encoding.BigEndianUnicode.GetString(bytes, 2, bytes.Length - 2)
                : Encoding.Latin1.GetString(bytes);
        }
    }
}
