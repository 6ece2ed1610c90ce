// Stand-in for the Android platform (Android.Widget.Spinner, selected row): no Android runs here; the row the spinner
// shows for its selected item, made by the adapter.
using Android.Views;

namespace Android.Widget
{
    public partial class Spinner
    {
        /// <summary>
        /// Each read builds a new row here; Android returns the row already shown.
        /// </summary>
        public View SelectedView =>
            Adapter == null || SelectedItemPosition == InvalidPosition ? null : Adapter.GetView(SelectedItemPosition, null, this);
    }
}
