// Stand-in for the Android platform (Android.Views.IViewParent, touch): no Android runs here; a child that handles a
// gesture itself (a list that scrolls inside a scrolling form) asks its parents not to take the touch events.
namespace Android.Views
{
    public partial interface IViewParent
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }
}
