namespace AlvaDor {
	public partial class Resource {
		public partial class Color {
			// aapt resource value: 0x7f053000
			public const int notiz_quittiert = 2131046400;
			// aapt resource value: 0x7f053001
			public const int notiz_faellig = 2131046401;
			// aapt resource value: 0x7f053002
			public const int notiz_nicht_faellig = 2131046402;
		}
		public partial class Drawable {
			// aapt resource value: 0x7f073000
			public const int NotOk = 2131177472;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b3000
			public const int ListeMitTitel = 2131439616;
			// aapt resource value: 0x7f0b3001
			public const int MenuSearch = 2131439617;
			// aapt resource value: 0x7f0b3002
			public const int MenuMore = 2131439618;
			// aapt resource value: 0x7f0b3003
			public const int ActFrameAuftrag = 2131439619;
			// aapt resource value: 0x7f0b3004
			public const int FragUnterschrift = 2131439620;
			// aapt resource value: 0x7f0b3005
			public const int ActNotiz = 2131439621;
			// aapt resource value: 0x7f0b3006
			public const int AdpNotiz = 2131439622;
			// aapt resource value: 0x7f0b3007
			public const int AdpNotizSelected = 2131439623;
			// aapt resource value: 0x7f0b3008
			public const int ActEditNotiz = 2131439624;
			// aapt resource value: 0x7f0b3009
			public const int ActEmpty = 2131439625;
			// aapt resource value: 0x7f0b300a
			public const int ActPreise = 2131439626;
			// aapt resource value: 0x7f0b300b
			public const int AdpPreise = 2131439627;
			// aapt resource value: 0x7f0b300c
			public const int AdpPreiseSelected = 2131439628;
			// aapt resource value: 0x7f0b300d
			public const int ActEditPreis = 2131439629;
			// aapt resource value: 0x7f0b300e
			public const int ActEditLeistung = 2131439630;
			// aapt resource value: 0x7f0b300f
			public const int ActTarifauswahl = 2131439631;
			// aapt resource value: 0x7f0b3010
			public const int ActMesswerte = 2131439632;
			// aapt resource value: 0x7f0b3011
			public const int ActBefundauswahl = 2131439633;
			// aapt resource value: 0x7f0b3012
			public const int ActFotoDetail = 2131439634;
			// aapt resource value: 0x7f0b3013
			public const int FragBankeinzug = 2131439635;
			// aapt resource value: 0x7f0b3014
			public const int ActBankeinzug = 2131439636;
		}
	}
}
