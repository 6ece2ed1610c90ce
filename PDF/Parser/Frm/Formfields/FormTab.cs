/*
 * A form tab read from XML with its fields as nested elements, offered through IParserPage.
 * GetAllFields flattens the field tree depth-first through AddAll, so FindField also reaches
 * fields inside containers. IndexOf, AddItem, DeleteItem and GetNextLevelFields work only on the
 * top-level Fields list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
    /// <summary>
    /// Registerkarte eines Formulars mit Titel (Label), Bild (IconFile im Vorlagenordner) und Feldern
    /// </summary>
    public class FormTab : FormField, IParserPage
    {
        [XmlAttribute]
        public string IconFile { get; set; }

        [XmlElement("Text", typeof(TextFormField))]
        [XmlElement("ComboBox", typeof(ComboBoxFormField))]
        [XmlElement("ListBox", typeof(ListBoxFormField))]
        [XmlElement("CheckBox", typeof(CheckBoxFormField))]
        [XmlElement("Radio", typeof(RadioFormField))]
        [XmlElement("Picture", typeof(PictureFormField))]
        [XmlElement("Button", typeof(ButtonFormField))]
        [XmlElement("Container", typeof(ContainerFormField))]
        public List<FormField> Fields { get; set; } = new List<FormField>();

        public override FieldType FieldType => FieldType.Tab;

        #region IParserPage

        /// <summary>alle Felder, auch die in Gruppen</summary>
        public List<IParserField> GetAllFields()
        {
            var result = new List<IParserField>();
            // Pre-order result: a tab holding NAME, G1 (with WERT), OK gives NAME, G1, WERT, OK.
            AddAll(Fields, result);
            return result;
        }

        public List<IParserField> GetNextLevelFields()
        {
            return Fields.Cast<IParserField>().ToList();
        }

        public IParserField FindField(string name)
        {
            // The flattened list is rebuilt on each call; names match ignoring case, and with
            // duplicate names the first one in depth-first order wins.
            return GetAllFields().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public int IndexOf(IParserField item)
        {
            // A field nested in a container, or an item that is not a FormField, gives -1.
            return Fields.IndexOf(item as FormField);
        }

        public void AddItem(IParserField item, int pos = -1)
        {
            // A negative or too large pos appends; pos equal to Count also ends up at the end. The
            // cast throws for items that are not FormFields.
            if (pos < 0 || pos > Fields.Count)
                Fields.Add((FormField)item);
            else
                Fields.Insert(pos, (FormField)item);
        }

        public bool DeleteItem(IParserField item)
        {
            // Only top-level fields are removed; a field inside a container returns false.
            return Fields.Remove(item as FormField);
        }

        #endregion

        private static void AddAll(IEnumerable<FormField> fields, List<IParserField> result)
        {
            foreach (var field in fields)
            {
                result.Add(field);
                // A container is added before its own children.
                if (field is ContainerFormField container)
                    AddAll(container.Controls, result);
            }
        }
    }
}
