using System.Xml.Serialization;

namespace LorleVel
{
	// Eigenschaft eines Dokuments oder einer Auswahl: Schlüssel ("/VERSION") und Wert als Text
	public class PropertyItem
	{
		// für das Lesen aus XML
		public PropertyItem()
		{
		}

		public PropertyItem(string key, string value)
		{
			Key = key;
			Value = value;
		}

		/// <summary>
		/// Key and Value are both written as XML attributes.
		/// </summary>
		[XmlAttribute]
		public string Key { get; set; }

		[XmlAttribute]
		public string Value { get; set; }

		/// <summary>
		/// Shows the value, not the key.
		/// </summary>
		public override string ToString()
		{
			return Value;
		}
	}
}
