/*
 * Extension methods that read a whole file into a byte array and write bytes, text or lines to a
 * file, replacing any existing content. Text is written as UTF-8 without a byte order mark.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MeldaVex.PlattformExtensions;

// Dateien des Geräts lesen und schreiben
public static class MHOsExtensions
{
	// Inhalt der Datei
	public static byte[] SaveToByteArray(this string fileName)
	{
		return File.ReadAllBytes(fileName);
	}

	public static void SaveToFile(this byte[] data, string fileName)
	{
		File.WriteAllBytes(fileName, data);
	}

	public static void SaveToFile(this string text, string fileName)
	{
		File.WriteAllText(fileName, text, new UTF8Encoding(false));
	}

	public static void SaveToFile(this IEnumerable<string> lines, string fileName)
	{
		File.WriteAllLines(fileName, lines, new UTF8Encoding(false));
	}
}
