using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LorleVel
{
	// Erweiterungsmethoden für Zeichenketten (Zerlegen von Skripten, Teilstücke, Mustervergleich)
	public static partial class WNExtensions
	{
		private const string Klammern = "()[]{}";

		// Zerlegt an der ersten äußeren Klammer open...close in: davor, dazwischen, danach (jeweils ohne Leerraum am Rand).
		// Ohne Klammer das ganze Stück allein; null, wenn Klammern oder Anführungszeichen nicht aufgehen.
		// protect: Anführungszeichen und Klammerpaare, in denen nicht gesucht wird
		public static string[] SplitParts(this string value, char open, char close, string protect = "")
		{
			var scanner = new Scanner(protect);
			int start = -1, depth = 0;
			for (int i = 0; i < value.Length; i++)
			{
				// Characters inside quotes, including the quotes themselves, are skipped, so open
				// and close inside a string are not counted.
				if (!scanner.IsFree(value, ref i))
					continue;
				var c = value[i];
				// open and close count only outside protected bracket pairs. They are tested
				// before Track, so the scanner never sees them.
				if (scanner.Depth == 0 && c == open)
				{
					// Only the outermost open sets start; nested ones only raise depth.
					if (depth++ == 0)
						start = i;
				}
				else if (scanner.Depth == 0 && c == close)
				{
					// A close before any open makes the text unbalanced.
					if (--depth < 0)
						return null;
					if (depth == 0)
						return new[] { value.Substring(0, start).Trim(), value.Substring(start + 1, i - start - 1).Trim(), value.Substring(i + 1).Trim() };
				}
				else if (!scanner.Track(c))
					return null;
			}
			// With no bracket the whole text is returned, but only if every open, quote and
			// protected pair was closed.
			return depth == 0 && scanner.Balanced ? new[] { value.Trim() } : null;
		}

		// Zerlegt an jedem Trennzeichen, das nicht in Anführungszeichen oder Klammern aus protect steht, in Stücke ohne Leerraum am Rand;
		// null, wenn Anführungszeichen oder Klammern nicht aufgehen
		public static string[] SplitString(this string value, char separator, string protect)
		{
			return value.SplitString(separator.ToString(), protect);
		}

		public static string[] SplitString(this string value, string separator, string protect)
		{
			var scanner = new Scanner(protect);
			var parts = new List<string>();
			int last = 0;
			for (int i = 0; i < value.Length; i++)
			{
				if (!scanner.IsFree(value, ref i))
					continue;
				// The separator matches only outside quotes and protected pairs. Its characters
				// are never passed to Track.
				if (scanner.Depth == 0 && string.CompareOrdinal(value, i, separator, 0, separator.Length) == 0)
				{
					parts.Add(value.Substring(last, i - last).Trim());
					last = i + separator.Length;
					// The loop adds 1, so the next scan starts right after the separator.
					i = last - 1;
					continue;
				}
				if (!scanner.Track(value[i]))
					return null;
			}
			if (!scanner.Balanced)
				return null;
			// The last part is always added: "a," gives ["a", ""], and an empty text gives [""].
			parts.Add(value.Substring(last).Trim());
			return parts.ToArray();
		}

		// Text zwischen dem ersten und dem letzten Vorkommen des Zeichens; null, wenn es nicht zweimal vorkommt
		public static string Between(this string value, char delimiter)
		{
			int first = value.IndexOf(delimiter), last = value.LastIndexOf(delimiter);
			// With one or no occurrence, first and last are equal, so the result is null. "x'bc'y"
			// gives "bc".
			return first < last ? value.Substring(first + 1, last - first - 1) : null;
		}

		// Text zwischen dem ersten start und dem darauf folgenden end; null, wenn eines fehlt
		public static string Between(this string value, string start, string end)
		{
			int from = value.IndexOf(start, System.StringComparison.Ordinal);
			if (from < 0)
				return null;
			from += start.Length;
			// end is searched only after start, so "[a]b]" with "[" and "]" gives "a".
			int to = value.IndexOf(end, from, System.StringComparison.Ordinal);
			return to < 0 ? null : value.Substring(from, to - from);
		}

		// besteht der Text nur aus den angegebenen Zeichen?
		public static bool IsSubsetOf(this string value, string chars)
		{
			// An empty text is always true.
			return value.All(chars.Contains);
		}

		public static string RemoveEndingString(this string value, string ending)
		{
			return value.EndsWith(ending) ? value.Substring(0, value.Length - ending.Length) : value;
		}

		// Mustervergleich wie SQL LIKE: % beliebig viele Zeichen, _ genau ein Zeichen
		public static bool Like(this string value, string pattern)
		{
			// Escape runs first so every other character is literal; % and _ are not escaped and
			// survive it. "A_C%" becomes "^A.C.*$".
			var regex = "^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
			// Singleline lets % match across line breaks. The comparison is case-sensitive.
			return Regex.IsMatch(value, regex, RegexOptions.Singleline);
		}

		// verfolgt Anführungszeichen und Klammerpaare beim Durchlaufen eines Textes
		private class Scanner
		{
			private readonly string quotes;
			private readonly string openers;
			private readonly string closers;
			private readonly Stack<char> expected = new Stack<char>();
			private char quote;

			public Scanner(string protect)
			{
				// Every character of protect that is not a bracket acts as a quote.
				quotes = new string(protect.Where(c => Klammern.IndexOf(c) < 0).ToArray());
				var pairs = Enumerable.Range(0, Klammern.Length / 2)
					.Where(i => protect.IndexOf(Klammern[2 * i]) >= 0 && protect.IndexOf(Klammern[2 * i + 1]) >= 0);
				openers = new string(pairs.Select(i => Klammern[2 * i]).ToArray());
				closers = new string(pairs.Select(i => Klammern[2 * i + 1]).ToArray());
			}

			public int Depth => expected.Count;

			public bool Balanced => quote == '\0' && expected.Count == 0;

			// false, solange das Zeichen an i in Anführungszeichen steht oder eines öffnet/schließt; \ vor dem schließenden Zeichen maskiert es
			public bool IsFree(string value, ref int i)
			{
				var c = value[i];
				if (quote != '\0')
				{
					// A backslash before the current quote character skips both; i moves on
					// through ref.
					if (c == '\\' && i + 1 < value.Length && value[i + 1] == quote)
						i++;
					else if (c == quote)
						quote = '\0';
					// The closing quote itself also returns false.
					return false;
				}
				if (quotes.IndexOf(c) >= 0)
				{
					quote = c;
					return false;
				}
				return true;
			}

			// Klammern aus protect zählen; false bei einer schließenden, die nicht passt
			public bool Track(char c)
			{
				int open = openers.IndexOf(c);
				if (open >= 0)
				{
					expected.Push(closers[open]);
					return true;
				}
				if (closers.IndexOf(c) < 0)
					return true;
				// A closer that does not match the innermost open pair ends the scan; callers then
				// return null.
				if (expected.Count == 0 || expected.Peek() != c)
					return false;
				expected.Pop();
				return true;
			}
		}
	}
}
