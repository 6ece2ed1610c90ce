using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LorleVel
{
	// Liste von Eigenschaften (Schlüssel/Wert), etwa die Eigenschaften einer Vorlage oder die Werte einer Auswahl
	public class PropertyList
	{
		/// <summary>
		/// Each entry is a flat Property element with no wrapping element.
		/// </summary>
		[XmlElement("Property")]
		public List<PropertyItem> Items { get; set; } = new List<PropertyItem>();

		// Eintrag zum Schlüssel, Groß-/Kleinschreibung egal; null, wenn es ihn nicht gibt
		public PropertyItem Find(string key)
		{
			// Returns only the first match.
			return Items.FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		// Setzt den Wert zum Schlüssel, legt den Eintrag an, wenn es ihn noch nicht gibt
		public void SetValue(string key, string value)
		{
			// With keys that differ only in case, only the first of them is updated.
			var item = Find(key);
			if (item == null)
				Items.Add(new PropertyItem(key, value));
			else
				item.Value = value;
		}
	}
}
