#pragma warning disable 1591

namespace MDSCRecords {
	
	
	/// <summary>
	///  Wrapper klass that provides access to all of the application's embedded resources.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		/// <summary>
		///  Convenience klass for registering application attributes with the Xamarin Android framework.
		/// </summary>
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		/// <summary>
		///  Convenience klass that provides access to embedded resources of type "string".
		/// </summary>
		public class String {
			
			// aapt resource value: 0x7f050000
			public static int ApplicationName = 2130771968;
			
			// aapt resource value: 0x7f050002
			public static int app_name = 2130771970;
			
			// aapt resource value: 0x7f050001
			public static int Hello = 2130771969;
			
			// aapt resource value: 0x7f050003
			public static int hello = 2130771971;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
