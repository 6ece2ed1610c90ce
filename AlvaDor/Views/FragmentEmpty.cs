/*
 * Placeholder fragment that shows the ActEmpty layout under the VIEW_EMPTY id.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace AlvaDor.Views;

public class FragmentEmpty : FragmentBase
{
	protected override int GetViewId()
	{
		return LorleVel.UnitTypeDefs.VIEW_EMPTY;
	}

	public static FragmentEmpty NewInstance()
	{
		return new FragmentEmpty
		{
			Arguments = new Bundle()
		};
	}

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		// Without a container there is nowhere to attach the view, so no view is created.
		if (container == null)
		{
			return null;
		}

		return inflater.Inflate(Resource.Layout.ActEmpty, container, attachToRoot: false);
	}

}
