namespace AlvaDor {
	public partial class Resource {
		public partial class Drawable {
			// aapt resource value: 0x7f076000
			public const int Folder = 2131189760;
			// aapt resource value: 0x7f076001
			public const int FolderEmpty = 2131189761;
			// aapt resource value: 0x7f076002
			public const int FolderOpen = 2131189762;
			// aapt resource value: 0x7f076003
			public const int Foto = 2131189763;
			// aapt resource value: 0x7f076004
			public const int Notes = 2131189764;
		}
		public partial class Layout {
			// aapt resource value: 0x7f0b6000
			public const int AdpDataItem = 2131451904;
			// aapt resource value: 0x7f0b6001
			public const int AdpDataItemSelected = 2131451905;
			// aapt resource value: 0x7f0b6002
			public const int AdpFileManager = 2131451906;
			// aapt resource value: 0x7f0b6003
			public const int AdpSms = 2131451907;
			// aapt resource value: 0x7f0b6004
			public const int ActSms = 2131451908;
			// aapt resource value: 0x7f0b6005
			public const int ActFoto = 2131451909;
			// aapt resource value: 0x7f0b6006
			public const int ListeFotos = 2131451910;
			// aapt resource value: 0x7f0b6007
			public const int ActDialog = 2131451911;
			// aapt resource value: 0x7f0b6008
			public const int ActDateiliste = 2131451912;
		}
	}
}
