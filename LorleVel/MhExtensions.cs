using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LorleVel
{
	// Erweiterungsmethoden für Vergleiche, Typumwandlungen und Reflection
	public static partial class MhExtensions
	{
		// Vergleich zweier Werte, null == null
		public static bool IsEqual(this object value, object other)
		{
			// DBNull counts as null on both sides.
			if (value == null || value is DBNull)
				return other == null || other is DBNull;
			if (other == null || other is DBNull)
				return false;
			// Byte arrays compare by content, not by reference.
			if (value is byte[] a && other is byte[] b)
				return a.SequenceEqual(b);
			// Values of different types that are not strings compare by decimal value: int 1
			// equals double 1.0, and true equals 1.
			if (value.GetType() != other.GetType() && value is IConvertible && other is IConvertible && !(value is string) && !(other is string))
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture) == Convert.ToDecimal(other, CultureInfo.InvariantCulture);
			return value.Equals(other);
		}

		public static float ConvertObjectToFloat(this object value)
		{
			return (float)ConvertObjectToDouble(value);
		}

		public static double ConvertObjectToDouble(this object value)
		{
			// A comma is read as a decimal point, so "12,5" gives 12.5.
			if (value is string s)
				return double.Parse(s.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		public static int ConvertObjectToInt(this object value)
		{
			// Strings are trimmed and must be whole numbers, so "1.5" throws FormatException.
			// Other values go through Convert, which rounds halves to even (2.5 gives 2).
			return value is string s ? int.Parse(s.Trim(), CultureInfo.InvariantCulture) : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static short ConvertObjectToShort(this object value)
		{
			return value is string s ? short.Parse(s.Trim(), CultureInfo.InvariantCulture) : Convert.ToInt16(value, CultureInfo.InvariantCulture);
		}

		// J/N, T/F, 1/0, true/false
		public static bool ConvertObjectToBoolean(this object value)
		{
			if (value == null || value is DBNull)
				return false;
			if (value is bool b)
				return b;
			// Comparison is case-insensitive after trimming; any other text, such as "N" or "",
			// gives false.
			var s = value.ToString().Trim().ToUpperInvariant();
			return s == "J" || s == "Y" || s == "T" || s == "1" || s == "TRUE" || s == "JA";
		}

		// Zeichenkette (Base64 oder Text) als Bytefolge
		public static byte[] StringToByteArray(this string value)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			try
			{
				// Text that happens to be valid Base64 is decoded as such: "abcd" yields three
				// bytes, not four.
				return Convert.FromBase64String(value);
			}
			catch (FormatException)
			{
				return Encoding.UTF8.GetBytes(value);
			}
		}

		// Property ohne Beachtung der Groß-/Kleinschreibung
		public static PropertyInfo GetPropertyInfo(this Type type, string propName)
		{
			if (string.IsNullOrEmpty(propName))
				return null;
			// An exact name match wins over one that differs only in case.
			return type.GetProperties().FirstOrDefault(p => p.Name == propName)
				?? type.GetProperties().FirstOrDefault(p => p.Name.Equals(propName, StringComparison.OrdinalIgnoreCase));
		}

		// Zahl als Text mit Dezimalpunkt, null als leerer Text
		public static string ToStringF(this double? value)
		{
			return value?.ToString(CultureInfo.InvariantCulture) ?? "";
		}

		public static string ToStringF(this float? value)
		{
			return value?.ToString(CultureInfo.InvariantCulture) ?? "";
		}

		// Text mit Dezimalpunkt oder -komma als Zahl, leerer Text als null
		public static double? ToDouble(this string value)
		{
			return string.IsNullOrWhiteSpace(value) ? null : ConvertObjectToDouble(value);
		}

		public static float ToFloat(this string value)
		{
			return ConvertObjectToFloat(value);
		}

		// Text auf die Länge kürzen
		public static string Cut(this string value, int length)
		{
			// Null, or a text no longer than length, is returned as it is.
			return value == null || value.Length <= length ? value : value.Substring(0, length);
		}

		// erster Buchstabe groß, Rest klein
		public static string Capitalize(this string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;
			// Casing follows the current culture: "mÜLLER" becomes "Müller".
			return value.Substring(0, 1).ToUpper() + value.Substring(1).ToLower();
		}

		// die Ziffern am Anfang eines Textes als Zahl ("123;" -> 123), ohne Ziffern null
		public static int? ParseLeadingInt(this string value)
		{
			var digits = new string((value ?? "").TrimStart().TakeWhile(char.IsDigit).ToArray());
			// A sign is not a digit, so "-5" gives null; too many digits overflow int and also
			// give null.
			return int.TryParse(digits, out var result) ? result : null;
		}

		// Teilstück eines Feldes ab index mit length Einträgen
		public static T[] SubArray<T>(this T[] data, int index, int length)
		{
			// Array.Copy throws if index plus length reaches past the end of data.
			var result = new T[length];
			Array.Copy(data, index, result, 0, length);
			return result;
		}

		// Teilstück eines Feldes ab index bis zum Ende
		public static T[] CopyFrom<T>(this T[] data, int index)
		{
			return SubArray(data, index, data.Length - index);
		}

		// Datum im Format, null als leerer Text
		public static string ToFormatString(this DateTime? value, string format)
		{
			return value?.ToString(format, CultureInfo.InvariantCulture) ?? "";
		}

		// Form einer E-Mail-Adresse: Name@Domäne.Endung
		public static bool IsValidEmail(this string value)
		{
			if (string.IsNullOrWhiteSpace(value))
				return false;
			var at = value.IndexOf('@');
			return at > 0 && at == value.LastIndexOf('@') && value.IndexOf('.', at) > at + 1
				&& !value.EndsWith(".") && !value.Trim().Contains(" ");
		}
	}
}
