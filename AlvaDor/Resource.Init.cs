/*
 * Refreshes Android resource ID values once, before Resource is first used.
 */
#pragma warning disable 1591

namespace AlvaDor {
	public partial class Resource {
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
#pragma warning restore 1591
