/*
 * A configuration page whose TemplateFields form a flat list; it also acts as an IParserField of
 * type Config. Fields are found by TemplateName ignoring case, so IndexOf and DeleteItem locate an
 * entry by its name rather than by object reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace PDF.Parser.Interfaces
{
    /// <summary>
    /// Seite der Vorlagenkonfiguration mit den Vorlagenfeldern der Dokumentseite PageNr
    /// </summary>
    public class TemplatePage : IParserPage
    {
        /// <summary>für das Lesen der Konfiguration (XML)</summary>
        public TemplatePage()
        {
        }

        public TemplatePage(int pageNr)
        {
            PageNr = pageNr;
            // For example, pageNr 3 gives the name "P3"; the parameterless constructor leaves Name
            // unset.
            Name = "P" + pageNr;
        }

        [XmlAttribute]
        public int PageNr { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlArrayItem("TemplateField")]
        public BindingList<TemplateField> TemplateFields { get; set; } = new BindingList<TemplateField>();

        #region IParserPage

        public IParserField FindField(string name)
        {
            return TemplateFields.FirstOrDefault(p => string.Equals(p.TemplateName, name, StringComparison.OrdinalIgnoreCase));
        }

        public int IndexOf(IParserField item)
        {
            // A different object with the same name, in any case, resolves to the stored field;
            // with duplicate names the first one is used.
            var field = FindField(item?.Name) as TemplateField;
            return field == null ? -1 : TemplateFields.IndexOf(field);
        }

        public void AddItem(IParserField item, int pos = -1)
        {
            // Items that are not TemplateFields are wrapped in a new field that carries only the
            // name and type; their other settings are not copied. A null item throws here.
            var field = item as TemplateField ?? new TemplateField { TemplateName = item.Name, FieldType = item.FieldType };
            // A negative or too large pos appends the field.
            if (pos < 0 || pos > TemplateFields.Count)
                TemplateFields.Add(field);
            else
                TemplateFields.Insert(pos, field);
        }

        public bool DeleteItem(IParserField item)
        {
            // Removes the first field with the item's name, which may not be the item object
            // itself.
            var pos = IndexOf(item);
            if (pos < 0)
                return false;
            TemplateFields.RemoveAt(pos);
            return true;
        }

        public List<IParserField> GetAllFields()
        {
            return TemplateFields.Cast<IParserField>().ToList();
        }

        public List<IParserField> GetNextLevelFields()
        {
            // Pages have no nested fields, so both lists hold the same fields.
            return GetAllFields();
        }

        #endregion

        #region IParserField

        [XmlIgnore]
        public string FieldName => Name;

        [XmlIgnore]
        public FieldType FieldType => FieldType.Config;

        /// <summary>
        /// These runtime members are XmlIgnore, so they never enter the saved configuration.
        /// </summary>
        [XmlIgnore]
        public bool Mandatory { get; set; }

        [XmlIgnore]
        public bool ReadOnly { get; set; }

        [XmlIgnore]
        public bool Visible { get; set; } = true;

        [XmlIgnore]
        public int RowConfig { get; set; }

        [XmlIgnore]
        public int FieldWidth { get; set; }

        [XmlIgnore]
        public object FieldTag { get; set; }

        #endregion
    }
}
