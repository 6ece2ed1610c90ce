#pragma warning disable 1591

namespace AlvaDor
{
	// Ressourcen der Objektansichten (Objekt, Texte, Parteien, Telefon, Fang, Feuer, Mängel)
	public partial class Resource
	{
		public partial class Layout
		{
			// aapt resource value: 0x7f0b2001
			public const int FragObjektHeader = 2131435521;

			// aapt resource value: 0x7f0b2002
			public const int ActEditInfo = 2131435522;

			// aapt resource value: 0x7f0b2003
			public const int ActEditTelefon = 2131435523;

			// aapt resource value: 0x7f0b2004
			public const int FragMangelDetail = 2131435524;

			// aapt resource value: 0x7f0b2005
			public const int AdpMangel = 2131435525;

			// aapt resource value: 0x7f0b2006
			public const int AdpMangelSelected = 2131435526;

			// aapt resource value: 0x7f0b2007
			public const int AdpFeuer = 2131435527;

			// aapt resource value: 0x7f0b2008
			public const int AdpFeuerSelected = 2131435528;

			// aapt resource value: 0x7f0b2009
			public const int AdpPartei = 2131435529;

			// aapt resource value: 0x7f0b200a
			public const int AdpParteiSelected = 2131435530;

			// aapt resource value: 0x7f0b200b
			public const int AdpFang = 2131435531;

			// aapt resource value: 0x7f0b200c
			public const int AdpFangSelected = 2131435532;

			// aapt resource value: 0x7f0b200d
			public const int ActEditFang = 2131435533;

			// aapt resource value: 0x7f0b200e
			public const int ActTelefon = 2131435534;

			// aapt resource value: 0x7f0b200f
			public const int ActEditMangel = 2131435535;

			// aapt resource value: 0x7f0b2010
			public const int ActEditPerson = 2131435536;

			// aapt resource value: 0x7f0b2011
			public const int ActEditPartei = 2131435537;

			// aapt resource value: 0x7f0b2012
			public const int ActEditAdrBuch = 2131435538;
		}

		public partial class Drawable
		{
			// aapt resource value: 0x7f072000
			public const int shape_selected = 2131173376;

			// aapt resource value: 0x7f072001
			public const int shape_detail = 2131173377;
		}

		public partial class Color
		{
			// aapt resource value: 0x7f052000
			public const int Notiz_Objektdetails = 2131042304;

			// aapt resource value: 0x7f052001
			public const int kehrung_gradientstart = 2131042305;

			// aapt resource value: 0x7f052002
			public const int mangel_aktiv = 2131042306;

			// aapt resource value: 0x7f052003
			public const int mangel_behoben = 2131042307;

			// aapt resource value: 0x7f052004
			public const int mangel_lebensgefahr = 2131042308;

			// aapt resource value: 0x7f052005
			public const int mangel_status_0 = 2131042309;

			// aapt resource value: 0x7f052006
			public const int mangel_status_1 = 2131042310;

			// aapt resource value: 0x7f052007
			public const int mangel_status_2 = 2131042311;

			// aapt resource value: 0x7f052008
			public const int mangel_status_3 = 2131042312;

			// aapt resource value: 0x7f052009
			public const int mangel_status_4 = 2131042313;

			// aapt resource value: 0x7f05200a
			public const int mangel_status_5 = 2131042314;

			// aapt resource value: 0x7f05200b
			public const int mangel_status_6 = 2131042315;

			// aapt resource value: 0x7f05200c
			public const int mangel_status_7 = 2131042316;

			// aapt resource value: 0x7f05200d
			public const int kessel_altanlage = 2131042317;

			// aapt resource value: 0x7f05200e
			public const int kessel_erledigt = 2131042318;

			// aapt resource value: 0x7f05200f
			public const int kessel_faellig = 2131042319;

			// aapt resource value: 0x7f052010
			public const int kessel_nicht_faellig = 2131042320;

			// aapt resource value: 0x7f052011
			public const int adapterStartColor = 2131042321;

			// aapt resource value: 0x7f052012
			public const int adapterEndColor = 2131042322;
		}
	}
}
