// Stand-in for the Android platform (Android.Views.View, touch): no Android runs here; the listener that gets the view's
// touch events, and the dispatch of a touch (the host's draw sends a finger's down, moves and up; it taps by click).
namespace Android.Views
{
    public partial class View
    {
        internal IOnTouchListener TouchListener { get; private set; }

        public void SetOnTouchListener(IOnTouchListener l) => TouchListener = l;

        // the touch goes to the listener of an enabled view first, else the view handles it itself; true when taken
        public virtual bool DispatchTouchEvent(MotionEvent e) =>
            Enabled && TouchListener != null && TouchListener.OnTouch(this, e) || OnTouchEvent(e);
    }
}
