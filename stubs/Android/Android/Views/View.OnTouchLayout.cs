// Stand-in for the Android platform (Android.Views.View, form fields): no Android runs here; a view that takes taps
// handles the touch itself (lifting the finger on it is a click); its least height, and whether the code asked for a
// new layout pass (none runs here).
namespace Android.Views
{
    public partial class View
    {
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // A disabled clickable view returns false here; Android still takes the touch without
            // clicking.
            if (!Enabled || !Clickable) return false;
            if (e.Action == MotionEventActions.Up) PerformClick();
            return true;
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public int MinimumHeight { get; private set; }

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public bool IsLayoutRequested { get; private set; }

        public void RequestLayout() => IsLayoutRequested = true;
    }
}
