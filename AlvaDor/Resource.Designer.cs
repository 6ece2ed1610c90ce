#pragma warning disable 1591

namespace AlvaDor {
	
	
	/// <summary>
	///  Contiene recursos de visualización diseñados previamente en el último momento de la ejecución para su uso en el identificador del recurso
	/// </summary>
	public partial class Resource {
		
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			// aapt resource value: 0x7f010000
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			// aapt resource value: 0x7f010001
			public const int abc_config_actionMenuItemAllCaps = 2130968577;
			
			// aapt resource value: 0x7f010002
			public const int enable_system_alarm_service_default = 2130968578;
			
			// aapt resource value: 0x7f010003
			public const int enable_system_foreground_service_default = 2130968579;
			
			// aapt resource value: 0x7f010004
			public const int enable_system_job_service_default = 2130968580;
			
			// aapt resource value: 0x7f010005
			public const int isTablet = 2130968581;
			
			// aapt resource value: 0x7f010006
			public const int mtrl_btn_textappearance_all_caps = 2130968582;
			
			// aapt resource value: 0x7f010007
			public const int workmanager_test_configuration = 2130968583;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
	}
}
#pragma warning restore 1591
