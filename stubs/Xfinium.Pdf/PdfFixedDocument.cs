// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.PdfFixedDocument): hands on to PdfSharpCore, which reads and writes the PDF.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using Xfinium.Pdf.Actions;
using Xfinium.Pdf.Forms;

namespace Xfinium.Pdf
{
    public class PdfFixedDocument
    {
        internal readonly PdfDocument Inner;
        readonly Dictionary<object, PdfField> fields = new Dictionary<object, PdfField>(ReferenceEqualityComparer.Instance);

        public PdfFixedDocument(Stream stream)
        {
            Inner = PdfReader.Open(stream, PdfDocumentOpenMode.Modify);
            Pages = new PdfPageCollection(this);
            Form = new PdfDocumentForm(this);
            DocumentInformation = new PdfDocumentInformation(Inner.Info);
            JavaScriptBlocks = new List<PdfJavaScriptBlock>();
            var tree = Names?.Elements.GetDictionary("/JavaScript");
            if (tree != null)
                ReadNameTree(tree);
        }

        public PdfPageCollection Pages { get; }

        public PdfDocumentForm Form { get; }

        public PdfDocumentInformation DocumentInformation { get; }

        /// <summary>Document-level scripts: the catalog's /Names /JavaScript tree, written back on saving.</summary>
        public List<PdfJavaScriptBlock> JavaScriptBlocks { get; }

        public PdfAction OpenAction
        {
            get => PdfAction.FromItem(Inner.Internals.Catalog.Elements["/OpenAction"]);
            set
            {
                if (value == null)
                    Inner.Internals.Catalog.Elements.Remove("/OpenAction");
                else
                    Inner.Internals.Catalog.Elements["/OpenAction"] = value.Dictionary;
            }
        }

        public void Save(string fileName)
        {
            using (var stream = File.Create(fileName))
                Save(stream);
        }

        public void Save(Stream stream)
        {
            WriteJavaScriptBlocks();
            // the values are set without appearance streams: viewers draw them from /V
            AcroForm?.Elements.SetBoolean("/NeedAppearances", true);
            Inner.Save(stream, false);
        }

        PdfDictionary Names => Inner.Internals.Catalog.Elements.GetDictionary("/Names");

        internal PdfDictionary AcroForm => Inner.Internals.Catalog.Elements.GetDictionary("/AcroForm");

        /// <summary>One PdfField for each field dictionary. Keyed by its elements, which PdfSharpCore keeps
        /// when it swaps the dictionary object for a typed one (PdfTextField, ...).</summary>
        internal PdfField FieldFor(PdfDictionary dict)
        {
            if (!fields.TryGetValue(dict.Elements, out var field))
                fields[dict.Elements] = field = new PdfField(dict);
            return field;
        }

        internal void Register(PdfField field) => fields[field.Dict.Elements] = field;

        /// <summary>Takes a field out: its widgets off the pages' /Annots, the field off the AcroForm's /Fields or its
        /// parent's /Kids.</summary>
        internal void RemoveField(PdfField field)
        {
            var widgets = field.WidgetDicts().Select(w => w.Elements).ToList();
            foreach (var page in Inner.Pages)
                RemoveFrom(page.Elements.GetArray("/Annots"), item => widgets.Contains(item.Elements));
            var parent = field.Dict.Elements.GetDictionary("/Parent");
            var list = parent != null ? parent.Elements.GetArray("/Kids") : AcroForm?.Elements.GetArray("/Fields");
            RemoveFrom(list, item => item.Elements == field.Dict.Elements);
            fields.Remove(field.Dict.Elements);
        }

        static void RemoveFrom(PdfArray array, System.Func<PdfDictionary, bool> match)
        {
            for (var i = (array?.Elements.Count ?? 0) - 1; i >= 0; i--)
                if (PdfAction.Resolve(array.Elements[i]) is PdfDictionary dict && match(dict))
                    array.Elements.RemoveAt(i);
        }

        void ReadNameTree(PdfDictionary node)
        {
            var names = node.Elements.GetArray("/Names");
            for (var i = 0; names != null && i + 1 < names.Elements.Count; i += 2)
                JavaScriptBlocks.Add(new PdfJavaScriptBlock
                {
                    Name = (PdfAction.Resolve(names.Elements[i]) as PdfString)?.Value,
                    SourceCode = (PdfAction.FromItem(names.Elements[i + 1]) as PdfJavaScriptAction)?.Script
                });
            var kids = node.Elements.GetArray("/Kids");
            for (var i = 0; kids != null && i < kids.Elements.Count; i++)
                ReadNameTree(kids.Elements.GetDictionary(i));
        }

        void WriteJavaScriptBlocks()
        {
            var names = Names;
            if (JavaScriptBlocks.Count == 0)
            {
                names?.Elements.Remove("/JavaScript");
                return;
            }
            if (names == null)
                Inner.Internals.Catalog.Elements["/Names"] = names = new PdfDictionary(Inner);
            var array = new PdfArray(Inner);
            foreach (var block in JavaScriptBlocks.OrderBy(b => b.Name ?? "", System.StringComparer.Ordinal))
            {
                array.Elements.Add(new PdfString(block.Name ?? ""));
                array.Elements.Add(new PdfJavaScriptAction { Script = block.SourceCode }.Dictionary);
            }
            var tree = new PdfDictionary(Inner);
            tree.Elements["/Names"] = array;
            names.Elements["/JavaScript"] = tree;
        }
    }
}
