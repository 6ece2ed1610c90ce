#pragma warning disable 1591

namespace GarbeTia {
	
	
	/// <summary>Helper class which generates resource IDs for the Android Designer</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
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
			
			// aapt resource value: 0x7f010000
			public static int edBezeichnung;
			
			// aapt resource value: 0x7f010001
			public static int edNotiz;
			
			// aapt resource value: 0x7f010002
			public static int textView1;
			
			// aapt resource value: 0x7f010003
			public static int textView2;
			
			static Id() {
				global::GarbeTia.Resource.Id.edBezeichnung = 2130771968;
				global::GarbeTia.Resource.Id.edNotiz = 2130771969;
				global::GarbeTia.Resource.Id.textView1 = 2130771970;
				global::GarbeTia.Resource.Id.textView2 = 2130771971;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f020000
			public static int FotoSaveAlertDialog;
			
			static Layout() {
				global::GarbeTia.Resource.Layout.FotoSaveAlertDialog = 2130837504;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f030000
			public static int ApplicationName;
			
			// aapt resource value: 0x7f030002
			public static int app_name;
			
			// aapt resource value: 0x7f030001
			public static int Hello;
			
			// aapt resource value: 0x7f030003
			public static int hello;
			
			static String() {
				global::GarbeTia.Resource.String.ApplicationName = 2130903040;
				global::GarbeTia.Resource.String.app_name = 2130903042;
				global::GarbeTia.Resource.String.Hello = 2130903041;
				global::GarbeTia.Resource.String.hello = 2130903043;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
