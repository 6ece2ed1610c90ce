#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("BriteDor.Resource", IsApplication = false)]

namespace BriteDor
{
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource()
		{
		}
		
		/// <summary>
		/// Platform Attributes
		/// </summary>
		public class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f010000
			public static int edBezeichnung = 0x7f010000;
			
			// aapt resource value: 0x7f010001
			public static int edNotiz = 0x7f010001;
			
			// aapt resource value: 0x7f010002
			public static int textView1 = 0x7f010002;
			
			// aapt resource value: 0x7f010003
			public static int textView2 = 0x7f010003;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f020000
			public static int FotoSaveAlertDialog = 0x7f020000;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f030000
			public static int ApplicationName = 0x7f030000;
			
			// aapt resource value: 0x7f030001
			public static int Hello = 0x7f030001;
			
			// aapt resource value: 0x7f030002
			public static int app_name = 0x7f030002;
			
			// aapt resource value: 0x7f030003
			public static int hello = 0x7f030003;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
