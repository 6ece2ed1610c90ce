#pragma warning disable 1591

namespace AlvaDor
{
	// Ressourcen der Objektansichten (Objekt, Texte, Parteien, Telefon, Fang, Feuer, Mängel)
	public partial class Resource
	{
		public partial class Layout
		{
			// aapt resource value: 0x7f0b2000
			public const int ActObjektDetails = 2131435520;

			// aapt resource value: 0x7f0b2001
			public const int FragObjektHeader = 2131435521;

			// aapt resource value: 0x7f0b2002
			public const int ActEditInfo = 2131435522;

			// aapt resource value: 0x7f0b2003
			public const int ActEditTelefon = 2131435523;

			// aapt resource value: 0x7f0b2004
			public const int FragMangelDetail = 2131435524;
		}

		public partial class Color
		{
			// aapt resource value: 0x7f052000
			public const int Notiz_Objektdetails = 2131042304;
		}
	}
}
