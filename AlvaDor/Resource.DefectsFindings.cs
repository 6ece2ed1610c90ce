namespace AlvaDor {
	public partial class Resource {
		public partial class Color {
			// aapt resource value: 0x7f059000
			public const int befundvorlage_pdf1 = 2131070976;
			// aapt resource value: 0x7f059001
			public const int befundvorlage_pdf2 = 2131070977;
			// aapt resource value: 0x7f059002
			public const int befundvorlage_frm1 = 2131070978;
			// aapt resource value: 0x7f059003
			public const int befundvorlage_frm2 = 2131070979;
			// aapt resource value: 0x7f059004
			public const int befundvorlage_default1 = 2131070980;
			// aapt resource value: 0x7f059005
			public const int befundvorlage_default2 = 2131070981;
		}
		public partial class Drawable {
			// aapt resource value: 0x7f079000
			public const int Befund = 2131202048;
			// aapt resource value: 0x7f079001
			public const int RequestBefund = 2131202049;
			// aapt resource value: 0x7f079002
			public const int gotopdf = 2131202050;
			// aapt resource value: 0x7f079003
			public const int pdfvorlage = 2131202051;
			// aapt resource value: 0x7f079004
			public const int frmvorlage = 2131202052;
			// aapt resource value: 0x7f079005
			public const int pdf = 2131202053;
			// aapt resource value: 0x7f079006
			public const int wordfile = 2131202054;
			// aapt resource value: 0x7f079007
			public const int unknownfile = 2131202055;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b9000
			public const int AdpMangelauswahl = 2131464192;
			// aapt resource value: 0x7f0b9001
			public const int AdpMangelauswahlSelected = 2131464193;
			// aapt resource value: 0x7f0b9002
			public const int AdpBefund = 2131464194;
			// aapt resource value: 0x7f0b9003
			public const int AdpBefundSelected = 2131464195;
			// aapt resource value: 0x7f0b9004
			public const int AdpBefundVorlage = 2131464196;
			// aapt resource value: 0x7f0b9005
			public const int AdpBefundVorlageSelected = 2131464197;
			// aapt resource value: 0x7f0b9006
			public const int AdpBefundHeader = 2131464198;
			// aapt resource value: 0x7f0b9007
			public const int AdpBefundPage = 2131464199;
			// aapt resource value: 0x7f0b9008
			public const int ActMangel = 2131464200;
			// aapt resource value: 0x7f0b9009
			public const int ActMangelauswahl = 2131464201;
			// aapt resource value: 0x7f0b900a
			public const int ActFrmMangelauswahl = 2131464202;
			// aapt resource value: 0x7f0b900b
			public const int ActBefund = 2131464203;
			// aapt resource value: 0x7f0b900c
			public const int FragMangelAuswahl = 2131464204;
			// aapt resource value: 0x7f0b900d
			public const int ListeBefundDetails = 2131464205;
		}
	}
}
