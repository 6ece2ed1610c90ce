// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.PdfPage): hands on to a PdfSharpCore page; its fields are
// those whose widget annotations lie on the page.
using System.Collections.Generic;
using System.Linq;
using PdfSharpCore.Pdf;
using Xfinium.Pdf.Forms;
using SharpPage = PdfSharpCore.Pdf.PdfPage;

namespace Xfinium.Pdf
{
    public class PdfPage
    {
        internal SharpPage Inner;
        PdfFixedDocument document;
        PdfFieldCollection fields;

        internal PdfPage(SharpPage inner, PdfFixedDocument document)
        {
            Inner = inner;
            this.document = document;
        }

        public PdfFieldCollection Fields =>
            fields ??= new PdfFieldCollection(Widgets(Inner).Select(PdfField.Terminal).Where(d => d != null)
                .Distinct(ReferenceEqualityComparer.Instance).Cast<PdfDictionary>()
                .Select(d => document != null ? document.FieldFor(d) : new PdfField(d)).ToList(), document);

        internal double Width => Inner.Width.Point;

        internal double Height => Inner.Height.Point;

        /// <summary>Copies the page into the document (PdfSharpCore's import, annotations too), points its widgets
        /// at the new page, enters its fields in the document's AcroForm and turns this page and its fields to the copies.</summary>
        internal void MoveTo(PdfFixedDocument target)
        {
            var oldWidgets = Widgets(Inner);
            var copy = target.Inner.Pages.Add(Inner, AnnotationCopyingType.ShallowCopy);
            var newWidgets = Widgets(copy);
            var acroForm = target.AcroForm;
            if (acroForm == null)
                target.Inner.Internals.Catalog.Elements["/AcroForm"] = acroForm = new PdfDictionary(target.Inner);
            var formFields = acroForm.Elements.GetArray("/Fields");
            if (formFields == null)
                acroForm.Elements["/Fields"] = formFields = new PdfArray(target.Inner);
            for (var i = 0; i < newWidgets.Count; i++)
            {
                newWidgets[i].Elements.SetReference("/P", copy);
                var field = PdfField.Terminal(newWidgets[i]);
                if (field == null)
                    continue;
                var oldField = PdfField.Terminal(oldWidgets[i]);
                var wrapper = fields?.FirstOrDefault(f => f.Dict.Elements == oldField.Elements);
                if (wrapper != null)
                {
                    wrapper.Dict = field;
                    target.Register(wrapper);
                }
                var top = field;
                while (top.Elements.GetDictionary("/Parent") is PdfDictionary parent)
                    top = parent;
                if (!formFields.Elements.Contains(top.Reference))
                    formFields.Elements.Add(top.Reference);
            }
            Inner = copy;
            document = target;
            // the fields are read again, as the target's (the same PdfField objects, now registered there)
            fields = null;
        }

        internal static List<PdfDictionary> Widgets(SharpPage page)
        {
            var annots = page.Elements.GetArray("/Annots");
            var widgets = new List<PdfDictionary>();
            for (var i = 0; annots != null && i < annots.Elements.Count; i++)
                if (annots.Elements.GetDictionary(i) is PdfDictionary annot && annot.Elements.GetName("/Subtype") == "/Widget")
                    widgets.Add(annot);
            return widgets;
        }
    }
}
