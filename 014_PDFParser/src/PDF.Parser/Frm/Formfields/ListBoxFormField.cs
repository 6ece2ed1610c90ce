using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Liste von Datensätzen (IParserListBoxControl), Einträge über die Listenfunktionen ONADD, ONEDIT, ONDELETE
    /// </summary>
    public class ListBoxFormField : FormField
    {
        public override FieldType FieldType => FieldType.Listbox;
    }
}
