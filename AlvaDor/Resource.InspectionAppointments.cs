namespace AlvaDor {
	public partial class Resource {
		public partial class Color {
			// aapt resource value: 0x7f058000
			public const int kehrung_T = 2131066880;
			// aapt resource value: 0x7f058001
			public const int kehrung_nicht_faellig = 2131066881;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b800c
			public const int ActUeberpruefung = 2131460108;
			// aapt resource value: 0x7f0b8000
			public const int ActFang = 2131460096;
			// aapt resource value: 0x7f0b8001
			public const int ActFeuer = 2131460097;
			// aapt resource value: 0x7f0b8002
			public const int ActPartei = 2131460098;
			// aapt resource value: 0x7f0b8003
			public const int AdpLeistung = 2131460099;
			// aapt resource value: 0x7f0b8004
			public const int AdpLeistungZweizeilig = 2131460100;
			// aapt resource value: 0x7f0b8005
			public const int AdpTermine = 2131460101;
			// aapt resource value: 0x7f0b8006
			public const int AdpTermineSelected = 2131460102;
			// aapt resource value: 0x7f0b8008
			public const int FragUeberpruefungHeader = 2131460104;
			// aapt resource value: 0x7f0b8009
			public const int FragmentInfo = 2131460105;
			// aapt resource value: 0x7f0b800b
			public const int ListeSms = 2131460107;
			// aapt resource value: 0x7f0b800d
			public const int ActDurchgefuehrterTermin = 2131460109;
		}
	}
}
