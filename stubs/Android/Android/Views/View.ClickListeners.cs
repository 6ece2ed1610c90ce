// Stand-in for the Android platform (Android.Views.View, click listener): no Android runs here; whether the view has
// a click listener (Click handlers count as one while any is subscribed).
namespace Android.Views
{
    public partial class View
    {
        public bool HasOnClickListeners => onClick != null && !(onClick is ClickHandlers { Handler: null });
    }
}
