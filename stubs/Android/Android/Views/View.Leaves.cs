// Stand-in for the Android platform (Android.Views.View, click listener): no Android runs here; whether the view has a
// click listener (set by SetOnClickListener or by Click handlers).
namespace Android.Views
{
    public partial class View
    {
        public bool HasOnClickListeners => onClick != null;
    }
}
