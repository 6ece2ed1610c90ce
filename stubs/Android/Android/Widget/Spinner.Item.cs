// Stand-in for the Android platform (Android.Widget.Spinner): no Android runs here; the adapter's item of the
// selected row.
namespace Android.Widget
{
    public partial class Spinner
    {
        public Java.Lang.Object SelectedItem =>
            Adapter == null || SelectedItemPosition == InvalidPosition ? null : Adapter.GetItem(SelectedItemPosition);
    }
}
