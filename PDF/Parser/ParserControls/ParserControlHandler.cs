/*
 * Applies a template field's script results to its document control. Each key is read on its own,
 * so a missing key leaves that property unchanged.
 */
using System;
using System.Collections;
using System.IO;
using PDF.Parser.Interfaces;

namespace PDF.Parser.ParserControls
{
    /// <summary>
    /// Überträgt die Ergebnisse der Skripte eines Vorlagenfeldes auf sein Dokumentfeld: LOOKUP (Einträge einer Auswahl),
    /// VALUE (Wert, ein Bild-Stream wird gezeichnet), INDEX (gewählter Eintrag), READONLY, VISIBLE, MANDATORY, UNIT
    /// </summary>
    public static class ParserControlHandler
    {
        public static void HandleField(IParserControl control, TemplateField templateField)
        {
            if (control == null || templateField == null)
                return;
            var values = templateField.CalculatedValues;

            // Only an IList value is applied, and only to item containers.
            if (values.TryGetValue("LOOKUP", out var lookup) && lookup is IList items && control is IParserItemContainer container)
                container.Items = items;

            if (values.TryGetValue("VALUE", out var value))
            {
                // A stream is drawn only on image controls. Any other control receives the stream
                // object itself as Value.
                if (value is Stream image && control is IParserImageControl imageControl)
                    imageControl.DrawImage(image);
                else
                    control.Value = value;
            }

            // INDEX is applied after LOOKUP and VALUE, so it selects among the new items. The
            // value "2" becomes index 2.
            if (values.TryGetValue("INDEX", out var index) && index != null && control is IParserItemContainer indexed)
                indexed.SelectedIndex = Convert.ToInt32(index);
            // A null READONLY, VISIBLE or MANDATORY is skipped. Other values go through
            // Convert.ToBoolean.
            if (values.TryGetValue("READONLY", out var readOnly) && readOnly != null)
                control.ReadOnly = Convert.ToBoolean(readOnly);
            if (values.TryGetValue("VISIBLE", out var visible) && visible != null)
                control.Visible = Convert.ToBoolean(visible);
            if (values.TryGetValue("MANDATORY", out var mandatory) && mandatory != null)
                control.Mandatory = Convert.ToBoolean(mandatory);
            // Unlike the keys above, a null UNIT is applied and clears the unit.
            if (values.TryGetValue("UNIT", out var unit) && control is IParserTextControl text)
                text.Unit = unit?.ToString();
        }
    }
}
