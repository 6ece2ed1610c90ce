/*
 * Reads typed column values from an IDataReader and turns DBNull into null. The typed getters
 * check IsDBNull first and then pass GetValue to the ConvertObjectTo methods, so a column stored
 * as text still reads as a number or bool. The overloads with a default call the nullable getters
 * and replace null.
 */
using System;
using System.Data;
using System.Globalization;

namespace LorleVel
{
	// Lesen der Feldwerte eines DataReaders, DBNull als null
	public static partial class WNExtensions
	{
		public static string ReadStringValue(this IDataReader reader, int index)
		{
			if (reader.IsDBNull(index))
				return null;
			var value = reader.GetValue(index);
			// Non-string values are formatted with the invariant culture, so a decimal 1.5 comes
			// back as "1.5" whatever the device locale.
			return value as string ?? Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static int? ReadIntValue(this IDataReader reader, int index)
		{
			// Text is trimmed and parsed with int.Parse, so "12.0" throws. A numeric column goes
			// through Convert.ToInt32, which rounds 2.5 to 2.
			return reader.IsDBNull(index) ? null : reader.GetValue(index).ConvertObjectToInt();
		}

		public static short? ReadShortValue(this IDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? null : reader.GetValue(index).ConvertObjectToShort();
		}

		public static float? ReadFloatValue(this IDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? null : reader.GetValue(index).ConvertObjectToFloat();
		}

		public static double? ReadDoubleValue(this IDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? null : reader.GetValue(index).ConvertObjectToDouble();
		}

		// mit Vorgabe für ein leeres Feld
		public static string ReadStringValue(this IDataReader reader, int index, string defaultValue)
		{
			return ReadStringValue(reader, index) ?? defaultValue;
		}

		public static int ReadIntValue(this IDataReader reader, int index, int defaultValue)
		{
			return ReadIntValue(reader, index) ?? defaultValue;
		}

		public static short ReadShortValue(this IDataReader reader, int index, short defaultValue)
		{
			return ReadShortValue(reader, index) ?? defaultValue;
		}

		public static float ReadFloatValue(this IDataReader reader, int index, float defaultValue)
		{
			return ReadFloatValue(reader, index) ?? defaultValue;
		}

		// J/N, T/F, 1/0; leeres Feld ist false
		public static bool ReadBoolValue(this IDataReader reader, int index)
		{
			// Text counts as true only for J, Y, T, 1, TRUE or JA in any letter case, and any
			// other text is false.
			return !reader.IsDBNull(index) && reader.GetValue(index).ConvertObjectToBoolean();
		}

		// Datum, auch als Text gespeichert; unlesbar ist null
		public static DateTime? TryGetDateTime(this IDataReader reader, int index)
		{
			if (reader.IsDBNull(index))
				return null;
			object value;
			try
			{
				value = reader.GetValue(index);
			}
			catch (FormatException)
			{
				// A FormatException from GetValue yields null instead of escaping.
				return null;
			}
			if (value is DateTime dt)
				return dt;
			// Other values are turned into invariant text and parsed, and a failed parse gives
			// null instead of throwing.
			if (DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				return dt;
			return null;
		}

		// Binärfeld, auch als Text (Base64) gespeichert
		public static byte[] ReadBlobValue(this IDataReader reader, int index)
		{
			if (reader.IsDBNull(index))
				return null;
			var value = reader.GetValue(index);
			// A value that is not already a byte array is read as text. Valid Base64 is decoded,
			// and otherwise the UTF-8 bytes of the text are returned.
			return value as byte[] ?? Convert.ToString(value, CultureInfo.InvariantCulture).StringToByteArray();
		}

		public static byte[] ReadBytesValue(this IDataReader reader, int index)
		{
			return ReadBlobValue(reader, index);
		}
	}
}
