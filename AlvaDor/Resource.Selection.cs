namespace AlvaDor {
	public partial class Resource {
		public partial class Color {
			// aapt resource value: 0x7f051000
			public const int erledigungsfarbe_blau = 2131038208;
			// aapt resource value: 0x7f051001
			public const int erledigungsfarbe_gelb = 2131038209;
			// aapt resource value: 0x7f051002
			public const int erledigungsfarbe_gruen = 2131038210;
			// aapt resource value: 0x7f051003
			public const int erledigungsfarbe_rot = 2131038211;
		}
		public partial class Drawable {
			// aapt resource value: 0x7f071000
			public const int Cancel = 2131169280;
			// aapt resource value: 0x7f071001
			public const int Fest = 2131169281;
			// aapt resource value: 0x7f071002
			public const int Feuer = 2131169282;
			// aapt resource value: 0x7f071003
			public const int Frei = 2131169283;
			// aapt resource value: 0x7f071004
			public const int Gas = 2131169284;
			// aapt resource value: 0x7f071005
			public const int Information = 2131169285;
			// aapt resource value: 0x7f071006
			public const int OK = 2131169286;
			// aapt resource value: 0x7f071007
			public const int Oel = 2131169287;
			// aapt resource value: 0x7f071008
			public const int Unbekannt = 2131169288;
			// aapt resource value: 0x7f071009
			public const int Wait = 2131169289;
			// aapt resource value: 0x7f07100a
			public const int add_feuerstaette = 2131169290;
			// aapt resource value: 0x7f07100b
			public const int brenner_small = 2131169291;
			// aapt resource value: 0x7f07100c
			public const int calculated = 2131169292;
			// aapt resource value: 0x7f07100d
			public const int checks = 2131169293;
			// aapt resource value: 0x7f07100e
			public const int emission = 2131169294;
			// aapt resource value: 0x7f07100f
			public const int eye = 2131169295;
			// aapt resource value: 0x7f071010
			public const int kontakt = 2131169296;
			// aapt resource value: 0x7f071011
			public const int pruefung = 2131169297;
			// aapt resource value: 0x7f071012
			public const int save = 2131169298;
			// aapt resource value: 0x7f071013
			public const int show_messungen = 2131169299;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b1000
			public const int ActAuswahlObjekt = 2131431424;
			// aapt resource value: 0x7f0b1001
			public const int ActAuswahlRoute = 2131431425;
			// aapt resource value: 0x7f0b1002
			public const int ActAuswahlStrasse = 2131431426;
			// aapt resource value: 0x7f0b1003
			public const int ActDeviceId = 2131431427;
			// aapt resource value: 0x7f0b1004
			public const int ActEditTermin = 2131431428;
			// aapt resource value: 0x7f0b1005
			public const int ActOptionen = 2131431429;
			// aapt resource value: 0x7f0b1006
			public const int ActSearch = 2131431430;
			// aapt resource value: 0x7f0b1007
			public const int ActSettings = 2131431431;
			// aapt resource value: 0x7f0b1008
			public const int ActSonderarbeiten = 2131431432;
			// aapt resource value: 0x7f0b1009
			public const int ActSql = 2131431433;
			// aapt resource value: 0x7f0b100a
			public const int ActStatistik = 2131431434;
			// aapt resource value: 0x7f0b100b
			public const int ActSuche = 2131431435;
			// aapt resource value: 0x7f0b100c
			public const int ActTerminauswahl = 2131431436;
			// aapt resource value: 0x7f0b100d
			public const int ActTermine = 2131431437;
			// aapt resource value: 0x7f0b100e
			public const int ActTermineingabe = 2131431438;
			// aapt resource value: 0x7f0b100f
			public const int AdpBrennstoff = 2131431439;
			// aapt resource value: 0x7f0b1010
			public const int AdpKennung = 2131431440;
			// aapt resource value: 0x7f0b1011
			public const int AdpKennungSelected = 2131431441;
			// aapt resource value: 0x7f0b1012
			public const int AdpTelefon = 2131431442;
			// aapt resource value: 0x7f0b1013
			public const int FragDurchgefuehrterTermin = 2131431443;
			// aapt resource value: 0x7f0b1014
			public const int MenuDetail = 2131431444;
			// aapt resource value: 0x7f0b1016
			public const int AdpFields = 2131431446;
		}
	}
}
