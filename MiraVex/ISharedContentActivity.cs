using Android.Content;

namespace MiraVex
{
	/// <summary>
	/// An activity (or a stand-in for one, PlaceHolderActivity) that binds the ContentProviderService of AppChim
	/// (SharedContentServiceHelpers.StartService).
	/// </summary>
	public interface ISharedContentActivity
	{
		/// <summary>
		/// Must not be null: FileSharingServiceInstalled throws when it gets a null context.
		/// </summary>
		Context ApplicationContext { get; }

		/// <summary>
		/// The intent the service is bound with; made at the first start.
		/// </summary>
		Intent intentToBindService { get; set; }
	}
}
