/*
 * Formats a byte count for display by dividing by 1024 until the value drops below 1024 or the
 * unit reaches GB.
 */
using System.Globalization;

namespace LorleVel
{
	// Dateigröße zur Anzeige: Bytes, KB, MB oder GB (1 KB = 1024 Bytes)
	public static class FileSizeFormatter
	{
		private static readonly string[] einheiten = { "Bytes", "KB", "MB", "GB" };

		public static string FormatSize(long bytes)
		{
			double groesse = bytes;
			int einheit = 0;
			while (groesse >= 1024 && einheit < einheiten.Length - 1)
			{
				groesse /= 1024;
				einheit++;
			}

			// For example, 1536 gives 1.5 KB with the current culture's separator, 1000 stays
			// "1000 Bytes", and negative values skip the loop entirely.
			return einheit == 0
				? bytes.ToString(CultureInfo.CurrentCulture) + " " + einheiten[0]
				: groesse.ToString("0.#", CultureInfo.CurrentCulture) + " " + einheiten[einheit];
		}
	}
}
