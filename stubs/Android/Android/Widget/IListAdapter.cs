// Stand-in for the Android platform (Android.Widget.IListAdapter): no Android runs here; an adapter for a list view.
namespace Android.Widget
{
    public interface IListAdapter : IAdapter
    {
    }
}
