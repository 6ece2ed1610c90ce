#pragma warning disable 1591

namespace MDServiceController {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public class Resource {
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public Resource()
		{
		}

		public class Attribute {
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Id {
			
			public static int edBezeichnung;
			
			public static int edNotiz;
			
			public static int textView1;
			
			public static int textView2;
			
			static Id()
			{
				edBezeichnung = 2130771968;
				edNotiz = 2130771969;
				textView1 = 2130771970;
				textView2 = 2130771971;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout {
			
			public static int FotoSaveAlertDialog;
			
			static Layout()
			{
				FotoSaveAlertDialog = 2130837504;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String {
			
			public static int ApplicationName;
			
			public static int app_name;
			
			public static int Hello;
			
			public static int hello;
			
			static String()
			{
				ApplicationName = 2130903040;
				app_name = 2130903042;
				Hello = 2130903041;
				hello = 2130903043;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
