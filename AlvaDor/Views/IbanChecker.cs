using System.Linq;
using LorleVel;

namespace AlvaDor.Views
{
	/// <summary>
	/// Prüft die Angaben eines SEPA-Mandats: IBAN (Prüfziffer nach ISO 13616, Modulo 97), BIC (ISO 9362) und E-Mail
	/// </summary>
	public static class IbanChecker
	{
		#region Prüfungen

		/// <summary>
		/// IBAN: Ländercode, zwei Prüfziffern und die Kontonummer (ohne Leerzeichen höchstens 34 Zeichen);
		/// die ersten vier Zeichen ans Ende gestellt und Buchstaben als Zahlen (A=10 .. Z=35) ergeben modulo 97 den Rest 1
		/// </summary>
		public static bool CheckIban(string iban)
		{
			if (string.IsNullOrEmpty(iban))
				return false;
			// Grouped input such as "DE89 3704 ..." is accepted. Upper case is needed because
			// letters are later mapped with c - 'A' + 10.
			var text = iban.Replace(" ", "").ToUpperInvariant();
			if (text.Length < 15 || text.Length > 34 || !text.All(char.IsAsciiLetterOrDigit)
				|| !char.IsAsciiLetter(text[0]) || !char.IsAsciiLetter(text[1]) || !char.IsAsciiDigit(text[2]) || !char.IsAsciiDigit(text[3]))
				return false;
			var rest = 0;
			// The country code and check digits move to the end, e.g. "DE89X..." becomes
			// "X...DE89".
			foreach (var c in text.Substring(4) + text.Substring(0, 4))
			{
				var wert = char.IsAsciiDigit(c) ? c - '0' : c - 'A' + 10;
				// A letter stands for two decimal digits, so the remainder shifts by 100; a digit
				// shifts it by 10. Example: rest 5, then 'D' (13): 5*100+13 = 513, and 513 % 97 =
				// 28.
				rest = (wert > 9 ? rest * 100 : rest * 10) + wert;
				// Reducing at every step keeps rest below 97, so 34 characters never overflow an
				// int.
				rest %= 97;
			}
			return rest == 1;
		}

		/// <summary>
		/// BIC: vier Buchstaben Bank, zwei Buchstaben Land, zwei Zeichen Ort, wahlweise drei Zeichen Filiale
		/// </summary>
		public static bool CheckBic(string bic)
		{
			if (string.IsNullOrEmpty(bic))
				return false;
			var text = bic.Replace(" ", "").ToUpperInvariant();
			return (text.Length == 8 || text.Length == 11) && text.Take(6).All(char.IsAsciiLetter)
				&& text.Skip(6).All(char.IsAsciiLetterOrDigit);
		}

		/// <summary>
		/// E-Mail: leer (keine Rechnung per E-Mail) oder eine Adresse in gültiger Form
		/// </summary>
		public static bool CheckEmail(string email)
		{
			return string.IsNullOrEmpty(email) || email.IsValidEmail();
		}

		#endregion
	}
}
