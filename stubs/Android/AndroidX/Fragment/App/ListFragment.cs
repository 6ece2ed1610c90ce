// Stand-in for AndroidX (AndroidX.Fragment.App.ListFragment): no Android runs here; a fragment whose view is a list
// (id android:id/list) showing its ListAdapter.
using Android.OS;
using Android.Views;
using Android.Widget;

namespace AndroidX.Fragment.App
{
    public class ListFragment : Fragment
    {
        IListAdapter adapter;
        ListView list;

        public IListAdapter ListAdapter
        {
            get => adapter;
            set
            {
                adapter = value;
                if (list != null) list.Adapter = value;
            }
        }

        public ListView ListView => list ?? throw new Java.Lang.IllegalStateException("Content view not yet created");

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            list = new ListView(Context) { Id = Android.Resource.Id.List, Adapter = adapter };
            return list;
        }
    }
}
