// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Core.Cos.PdfCosDictionary): a view on a PdfSharpCore dictionary.
using System.Collections.Generic;
using PdfSharpCore.Pdf;
using Xfinium.Pdf.Actions;

namespace Xfinium.Pdf.Core.Cos
{
    public class PdfCosDictionary
    {
        readonly PdfDictionary dict;

        internal PdfCosDictionary(PdfDictionary dict)
        {
            this.dict = dict;
        }

        /// <summary>The keys, with their slash.</summary>
        public IEnumerable<string> Keys => dict.Elements.Keys;

        /// <summary>The value under a key ("/Title"); null where there is none or it is no string.</summary>
        public PdfCosPrimitive this[string key]
        {
            get => PdfAction.Resolve(dict.Elements[key]) is PdfString s ? new PdfCosString(s.Value) : null;
            set
            {
                if (value == null)
                    dict.Elements.Remove(key);
                else
                    dict.Elements[key] = value.ToPdfItem();
            }
        }
    }
}
