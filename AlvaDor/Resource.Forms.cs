namespace AlvaDor {
	public partial class Resource {
		public partial class Drawable {
			// aapt resource value: 0x7f074000
			public const int Delete = 2131181568;
			// aapt resource value: 0x7f074001
			public const int Edit = 2131181569;
			// aapt resource value: 0x7f074002
			public const int ListAction = 2131181570;
			// aapt resource value: 0x7f074003
			public const int Minus = 2131181571;
			// aapt resource value: 0x7f074004
			public const int Plus = 2131181572;
			// aapt resource value: 0x7f074005
			public const int TextSelectorColor = 2131181573;
			// aapt resource value: 0x7f074006
			public const int WhiteTextSelectorColor = 2131181574;
			// aapt resource value: 0x7f074007
			public const int calendar = 2131181575;
			// aapt resource value: 0x7f074008
			public const int checkbox_checked = 2131181576;
			// aapt resource value: 0x7f074009
			public const int checkbox_unchecked = 2131181577;
			// aapt resource value: 0x7f07400a
			public const int checkbox_unknown = 2131181578;
			// aapt resource value: 0x7f07400b
			public const int clock = 2131181579;
			// aapt resource value: 0x7f07400c
			public const int ic_search = 2131181580;
			// aapt resource value: 0x7f07400d
			public const int shape_edit = 2131181581;
			// aapt resource value: 0x7f07400e
			public const int shape_formular = 2131181582;
			// aapt resource value: 0x7f07400f
			public const int shape_formulardisabledtitle = 2131181583;
			// aapt resource value: 0x7f074010
			public const int shape_formulartitle = 2131181584;
			// aapt resource value: 0x7f074011
			public const int shape_linearlayoutsmall = 2131181585;
			// aapt resource value: 0x7f074012
			public const int shape_frmspinner = 2131181586;
			// aapt resource value: 0x7f074013
			public const int shape_frmspinner_mandatory = 2131181587;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b4000
			public const int AdpFrmListViewTitles = 2131443712;
			// aapt resource value: 0x7f0b4001
			public const int AdpListView = 2131443713;
			// aapt resource value: 0x7f0b4002
			public const int AdpListViewSelected = 2131443714;
			// aapt resource value: 0x7f0b4003
			public const int FrmActFormular = 2131443715;
		}
	}
}
