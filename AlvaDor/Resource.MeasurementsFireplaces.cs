namespace AlvaDor {
	public partial class Resource {
		public partial class Color {
			// aapt resource value: 0x7f057000
			public const int WhiteSmoke = 2131062784;
		}
		public partial class Drawable {
			// aapt resource value: 0x7f077000
			public const int add_messung = 2131193856;
			// aapt resource value: 0x7f077001
			public const int edit_messung = 2131193857;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b7000
			public const int ActNeuerFang = 2131456000;
			// aapt resource value: 0x7f0b7001
			public const int ActNeuesFeuer = 2131456001;
			// aapt resource value: 0x7f0b7002
			public const int AdpFrmSpinner = 2131456002;
			// aapt resource value: 0x7f0b7003
			public const int AdpMessung = 2131456003;
			// aapt resource value: 0x7f0b7004
			public const int AdpTitle = 2131456004;
			// aapt resource value: 0x7f0b7005
			public const int AdpVorlage = 2131456005;
			// aapt resource value: 0x7f0b7006
			public const int DetailsAllgemein = 2131456006;
			// aapt resource value: 0x7f0b7007
			public const int DetailsBrenner = 2131456007;
			// aapt resource value: 0x7f0b7008
			public const int DetailsHeizkessel = 2131456008;
			// aapt resource value: 0x7f0b7009
			public const int DetailsKontaktinformationen = 2131456009;
			// aapt resource value: 0x7f0b700a
			public const int DetailsSonstige = 2131456010;
			// aapt resource value: 0x7f0b700b
			public const int DialogBrennstoff = 2131456011;
			// aapt resource value: 0x7f0b700c
			public const int FrmActKesa = 2131456012;
			// aapt resource value: 0x7f0b700d
			public const int FrmActMessung = 2131456013;
			// aapt resource value: 0x7f0b700e
			public const int MessungBerechnet = 2131456014;
			// aapt resource value: 0x7f0b700f
			public const int MessungEmission = 2131456015;
			// aapt resource value: 0x7f0b7010
			public const int MessungPruefung = 2131456016;
			// aapt resource value: 0x7f0b7011
			public const int MessungVisuell = 2131456017;
			// aapt resource value: 0x7f0b7012
			public const int Messungen = 2131456018;
			// aapt resource value: 0x7f0b7013
			public const int ActMessung = 2131456019;
		}
	}
}
