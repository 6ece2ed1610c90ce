/*
 * Keeps settings as public properties that can be read and set by name through reflection.
 * StoreSettings serializes the whole object as XML into XmlFileName, which is excluded from the
 * XML itself.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace LorleVel
{
	// Einstellungen als Properties, gespeichert als XML-Datei
	[Serializable]
	public class BaseSettings : ISettings
	{
		[XmlIgnore]
		public string XmlFileName { get; set; }

		public object GetProperty(string propName)
		{
			return GetType().GetProperty(propName)?.GetValue(this, null);
		}

		public object GetPropertyIC(string propName)
		{
			return GetType().GetPropertyInfo(propName)?.GetValue(this, null);
		}

		public void SetProperty(string propName, object value)
		{
			var prop = GetType().GetPropertyInfo(propName);
			if (prop == null)
				return;
			var type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
			// Nullable types are unwrapped, so an int? property takes an int. Enums are parsed
			// from the value's text, bools go through ConvertObjectToBoolean, other types go
			// through Convert.ChangeType, and null stays null.
			prop.SetValue(this, value == null ? null : type.IsEnum ? Enum.Parse(type, value.ToString()) : type == typeof(bool) ? value.ConvertObjectToBoolean() : Convert.ChangeType(value, type), null);
		}

		public void StoreSettings()
		{
			using (var writer = new StreamWriter(XmlFileName))
			{
				new XmlSerializer(GetType()).Serialize(writer, this);
			}
		}
	}
}
