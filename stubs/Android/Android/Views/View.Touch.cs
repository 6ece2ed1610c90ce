// Stand-in for the Android platform (Android.Views.View, touch): no Android runs here; the listener that gets the view's
// touch events (the host sends none: it taps by click).
namespace Android.Views
{
    public partial class View
    {
        internal IOnTouchListener TouchListener { get; private set; }

        public void SetOnTouchListener(IOnTouchListener l) => TouchListener = l;
    }
}
