namespace AlvaDor {
	public partial class Resource {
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
		}
	}
}
