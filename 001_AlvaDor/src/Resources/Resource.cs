#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("AlvaDor.Resource", IsApplication=true)]

namespace AlvaDor {
	
	
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0b0000
			public const int FotoSaveAlertDialog = 2131427328;
		}
	}
}
#pragma warning restore 1591
