#pragma warning disable 1591

namespace MDMobileController {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public Resource() {
		}
		public partial class Attribute {
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Attribute() {
			}
		}
		public partial class Id {
			// aapt resource value: 0x7F0C0000
			public static int edBezeichnung = 2130771968;
			// aapt resource value: 0x7F0C0001
			public static int edNotiz = 2130771969;
			// aapt resource value: 0x7F0C0002
			public static int textView1 = 2130771970;
			// aapt resource value: 0x7F0C0003
			public static int textView2 = 2130771971;
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Id() {
			}
		}
		public partial class Layout {
			// aapt resource value: 0x7F0A0000
			public static int FotoSaveAlertDialog = 2130837504;
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Layout() {
			}
		}
		public partial class String {
			// aapt resource value: 0x7F050000
			public static int ApplicationName = 2130903040;
			// aapt resource value: 0x7F050002
			public static int app_name = 2130903042;
			// aapt resource value: 0x7F050001
			public static int Hello = 2130903041;
			// aapt resource value: 0x7F050003
			public static int hello = 2130903043;
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
