using System;
using System.IO;

namespace LorleVel
{
	/// <summary>
	/// Liest einen Text im INI-Format (Zeilen NAME=WERT; Abschnitte [Name] und Kommentare mit ; oder # werden
	/// übergangen) und gibt jeden Eintrag an den Empfänger
	/// </summary>
	public class MhIniReader
	{
		public MhIniReader(Action<string, string> entry, string content)
		{
			// Null or empty content reads nothing, and the callback is never called.
			if (string.IsNullOrEmpty(content))
				return;

			using (var reader = new StringReader(content))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#") || line.StartsWith("["))
						continue;

					int pos = line.IndexOf('=');
					// Lines without '=', or starting with it, are skipped.
					if (pos <= 0)
						continue;

					// The value is everything after the first '=', so it may contain further '='.
					// Duplicate keys are passed on each time, in file order.
					entry(line.Substring(0, pos).Trim(), line.Substring(pos + 1).Trim());
				}
			}
		}
	}
}
