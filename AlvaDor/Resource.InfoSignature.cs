namespace AlvaDor {
	public partial class Resource {
		public partial class Layout {
			// aapt resource value: 0x7f0b5000
			public const int ActInfo = 2131447808;
			// aapt resource value: 0x7f0b5001
			public const int ActEditBemerkung = 2131447809;
			// aapt resource value: 0x7f0b5002
			public const int ActAuswahlPdfParam = 2131447810;
			// aapt resource value: 0x7f0b5003
			public const int AdpAuswahlParameter = 2131447811;
			// aapt resource value: 0x7f0b5004
			public const int tab_content = 2131447812;
			// aapt resource value: 0x7f0b5005
			public const int ActUnterschrift = 2131447813;
		}
	}
}
