using System.Collections.Generic;

namespace WNGlobals
{
	public static partial class UnitGlobals
	{
		/// <summary>
		/// Hersteller der Messgeräte und die Namensteile, an denen ihre Geräte zu erkennen sind (Umlaute als ae, oe, ue)
		/// </summary>
		public static readonly Dictionary<string, string[]> MESSGERAETEHERSTELLER = new Dictionary<string, string[]>
		{
			{ "MRU", new[] { "MRU" } },
			{ "EUROSOFT", new[] { "Eurosoft", "Euro Soft" } },
			{ "WOEHLER", new[] { "Woehler", "Wohler" } },
			{ "TESTO", new[] { "Testo" } },
			{ "ECOM", new[] { "ecom" } }
		};

		/// <summary>
		/// die Schnittstellen je Hersteller (Nummer der Schnittstelle, Namensteil des Geräts), die genaueren zuerst:
		/// 1 MRU4U, 2 Testo 330i, 3 Testo 330, 4 EuroSoft, 5 Wöhler, 6 Wöhler 450, 7 Testo 300, 8 ecom
		/// </summary>
		public static readonly Dictionary<string, Dictionary<int, string>> VERFUEGBAREMESSGERAETE = new Dictionary<string, Dictionary<int, string>>
		{
			{ "MRU", new Dictionary<int, string> { { 1, "MRU" } } },
			{ "EUROSOFT", new Dictionary<int, string> { { 4, "Euro" } } },
			{ "WOEHLER", new Dictionary<int, string> { { 6, "450" }, { 5, "Woehler" } } },
			{ "TESTO", new Dictionary<int, string> { { 2, "330i" }, { 7, "300" }, { 3, "330" } } },
			{ "ECOM", new Dictionary<int, string> { { 8, "ecom" } } }
		};
	}
}
