// Stand-in for the commercial Xfinium.Pdf SDK (Xfinium.Pdf.Forms.PdfField): a terminal AcroForm field, read and written
// through PdfSharpCore's dictionaries; the value goes to /V (and /AS of the widgets for check boxes and radio buttons).
using System.Collections.Generic;
using System.Linq;
using PdfSharpCore.Pdf;
using Xfinium.Pdf.Actions;

namespace Xfinium.Pdf.Forms
{
    public class PdfField
    {
        const int ReadOnlyFlag = 1;
        const int RadioFlag = 1 << 15;
        const int PushButtonFlag = 1 << 16;
        const string Off = "/Off";

        internal PdfDictionary Dict;

        internal PdfField(PdfDictionary dict)
        {
            Dict = dict;
        }

        /// <summary>The full name: the partial names (/T) of the field and its parents, joined by dots.</summary>
        public string Name
        {
            get
            {
                var parent = Dict.Elements.GetDictionary("/Parent");
                var name = Dict.Elements.GetString("/T");
                return parent == null ? name : new PdfField(parent).Name + "." + name;
            }
            set
            {
                var parent = Dict.Elements.GetDictionary("/Parent");
                var prefix = parent == null ? null : new PdfField(parent).Name + ".";
                Dict.Elements.SetString("/T", prefix != null && value.StartsWith(prefix) ? value.Substring(prefix.Length) : value);
            }
        }

        /// <summary>The mapping name (/TM) used when the form's data is exported.</summary>
        public string MappingName => Dict.Elements.GetString("/TM");

        /// <summary>A text or choice field: its text; a check box: whether it is checked; a radio button group:
        /// the name of the selected button (null where none is).</summary>
        public object Value
        {
            get
            {
                var value = PdfAction.Resolve(Inherited("/V"));
                if (IsCheckBox)
                    return value is PdfName checkedName && checkedName.Value != Off;
                if (value is PdfName name)
                    return name.Value == Off ? null : name.Value.Substring(1);
                return (value as PdfString)?.Value;
            }
            set
            {
                if (IsCheckBox)
                {
                    var text = value?.ToString();
                    var on = value is bool b ? b : bool.TryParse(text, out var parsed) ? parsed : text != null && WidgetDicts().Any(w => OnState(w) == "/" + text);
                    foreach (var widget in WidgetDicts())
                        widget.Elements.SetName("/AS", on ? OnState(widget) : Off);
                    Dict.Elements.SetName("/V", on ? OnState(WidgetDicts().FirstOrDefault() ?? Dict) : Off);
                }
                else if (FieldType == "/Btn" && (Flags & RadioFlag) != 0)
                {
                    var state = string.IsNullOrEmpty(value?.ToString()) ? Off : "/" + value;
                    foreach (var widget in WidgetDicts())
                        widget.Elements.SetName("/AS", AppearanceStates(widget).Contains(state) ? state : Off);
                    Dict.Elements.SetName("/V", state);
                }
                else if (value == null)
                    Dict.Elements.Remove("/V");
                else
                    Dict.Elements["/V"] = new PdfString(value.ToString(), PdfStringEncoding.Unicode);
            }
        }

        /// <summary>The script run to check a new value (/AA /V).</summary>
        public PdfJavaScriptAction ValidateAction
        {
            get => PdfAction.GetTrigger(Dict, "/V") as PdfJavaScriptAction;
            set => PdfAction.SetTrigger(Dict, "/V", value);
        }

        /// <summary>The script run on each keystroke (/AA /K).</summary>
        public PdfJavaScriptAction KeyPressAction
        {
            get => PdfAction.GetTrigger(Dict, "/K") as PdfJavaScriptAction;
            set => PdfAction.SetTrigger(Dict, "/K", value);
        }

        public List<PdfFieldWidget> Widgets => WidgetDicts().Select(w => new PdfFieldWidget(w)).ToList();

        /// <summary>The read-only flag (bit 1 of /Ff).</summary>
        public bool ReadOnly
        {
            get => (Flags & ReadOnlyFlag) != 0;
            set => Dict.Elements.SetInteger("/Ff", value ? Flags | ReadOnlyFlag : Flags & ~ReadOnlyFlag);
        }

        string FieldType => (PdfAction.Resolve(Inherited("/FT")) as PdfName)?.Value;

        int Flags => (PdfAction.Resolve(Inherited("/Ff")) as PdfInteger)?.Value ?? 0;

        bool IsCheckBox => FieldType == "/Btn" && (Flags & (RadioFlag | PushButtonFlag)) == 0;

        PdfItem Inherited(string key)
        {
            for (var d = Dict; d != null; d = d.Elements.GetDictionary("/Parent"))
                if (d.Elements.ContainsKey(key))
                    return d.Elements[key];
            return null;
        }

        /// <summary>The field itself where field and widget are merged, and its kids that are widgets.</summary>
        internal IEnumerable<PdfDictionary> WidgetDicts()
        {
            if (Dict.Elements.GetName("/Subtype") == "/Widget")
                yield return Dict;
            var kids = Dict.Elements.GetArray("/Kids");
            for (var i = 0; kids != null && i < kids.Elements.Count; i++)
                if (kids.Elements.GetDictionary(i) is PdfDictionary kid && !kid.Elements.ContainsKey("/T"))
                    yield return kid;
        }

        static List<string> AppearanceStates(PdfDictionary widget) =>
            widget.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N")?.Elements.Keys.ToList() ?? new List<string>();

        static string OnState(PdfDictionary widget) => AppearanceStates(widget).FirstOrDefault(s => s != Off) ?? "/Yes";

        internal static bool IsTerminal(PdfDictionary node)
        {
            var kids = node.Elements.GetArray("/Kids");
            for (var i = 0; kids != null && i < kids.Elements.Count; i++)
                if (kids.Elements.GetDictionary(i)?.Elements.ContainsKey("/T") == true)
                    return false;
            return true;
        }

        /// <summary>The field a widget belongs to: itself where it has a name, else its parent.</summary>
        internal static PdfDictionary Terminal(PdfDictionary widget) =>
            widget.Elements.ContainsKey("/T") ? widget : widget.Elements.GetDictionary("/Parent");
    }
}
