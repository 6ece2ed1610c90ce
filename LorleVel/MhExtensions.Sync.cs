using System.Collections.Generic;

namespace LorleVel
{
	// Erweiterungsmethoden des Datenabgleichs
	public static partial class MhExtensions
	{
		// Teil Nummer index (ab 0) des durch separator getrennten Texts, fehlend ist ""
		public static string GetPart(this string value, char separator, int index)
		{
			var parts = (value ?? "").Split(separator);
			// Null acts as an empty text; "a;b".GetPart(';', 5) gives "".
			return index >= 0 && index < parts.Length ? parts[index] : "";
		}

		public static bool IsEmpty<T>(this ICollection<T> list)
		{
			// Null counts as empty.
			return list == null || list.Count == 0;
		}
	}
}
