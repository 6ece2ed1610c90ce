using Android.Content;

namespace AlvaDor.Views;

#region

using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

#endregion

public class DetailFragment : Fragment
{
  // Create new instance of the detail fragment, and provide the current selection as an
  // argument. The argument is saved away in our state bundle for later retrieval.
  public static DetailFragment NewInstance(int selection)
  {
    var detailFragment = new DetailFragment { Arguments = new Bundle() };
    detailFragment.Arguments.PutInt("selection", selection);
    return detailFragment;
  }

  // Create the view for this fragment. It doesn't have to be a complicated view, just create
  // something to indicate that the fragment is there. In this case, just a TextView.
  public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
  {
    if (container == null)
    {
      // Currently in a layout without a container, so no reason to create our view.
      return null;
    }

    try
    {
      // attachToRoot is false because the fragment manager adds the returned view to the container
      // itself.
      var view = inflater.Inflate(Resource.Layout.tab_content, container, false);
      view.FindViewById<TextView>(Resource.Id.txttitle).Text =
        $"You selected item {Arguments!.GetInt("selection", 0)}";
      return view;
    }
    catch (InflateException)
    {
      // A layout that fails to inflate leaves the fragment without a view instead of crashing.
      return null;
    }
  }
}
