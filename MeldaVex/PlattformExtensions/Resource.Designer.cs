#pragma warning disable 1591

namespace MeldaVex.PlattformExtensions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public class Animation
		{
			
			// aapt resource value: 0x7f010000
			public static int fragment_fast_out_extra_slow_in = 2130771968;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Animator
		{
			
			// aapt resource value: 0x7f020000
			public static int fragment_close_enter = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int fragment_close_exit = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int fragment_fade_enter = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int fragment_fade_exit = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int fragment_open_enter = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int fragment_open_exit = 2130837509;
			
			static Animator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animator()
			{
			}
		}
		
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
			
			// aapt resource value: 0x7f030000
			public static int edBezeichnung = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int edNotiz = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int fragment_container_view_tag = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int report_drawn = 2130903043;
			
			// aapt resource value: 0x7f030004
			public static int special_effects_controller_view_tag = 2130903044;
			
			// aapt resource value: 0x7f030005
			public static int textView1 = 2130903045;
			
			// aapt resource value: 0x7f030006
			public static int textView2 = 2130903046;
			
			// aapt resource value: 0x7f030007
			public static int view_tree_on_back_pressed_dispatcher_owner = 2130903047;
			
			// aapt resource value: 0x7f030008
			public static int visible_removing_fragment_view_tag = 2130903048;
			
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
			
			// aapt resource value: 0x7f040000
			public static int FotoSaveAlertDialog = 2130968576;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		
		public class Styleable
		{
			
			public static int[] Fragment = new int[] {
		        16842755,
		        16842960,
		        16842961};
			
			public static int[] FragmentContainerView = new int[] {
		        16842755,
		        16842961};
			
			// aapt resource value: 0
			public static int FragmentContainerView_android_name = 0;
			
			// aapt resource value: 1
			public static int FragmentContainerView_android_tag = 1;
			
			// aapt resource value: 1
			public static int Fragment_android_id = 1;
			
			// aapt resource value: 0
			public static int Fragment_android_name = 0;
			
			// aapt resource value: 2
			public static int Fragment_android_tag = 2;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
