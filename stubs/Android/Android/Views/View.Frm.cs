// Stand-in for the Android platform (Android.Views.View, form fields): no Android runs here; a view that takes taps
// handles the touch itself (lifting the finger on it is a click); its background from the app's drawables, its least
// height, and whether the code asked for a new layout pass (none runs here).
using Android.Graphics.Drawables;

namespace Android.Views
{
    public partial class View
    {
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled || !Clickable) return false;
            if (e.Action == MotionEventActions.Up) PerformClick();
            return true;
        }

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : new ResourceDrawable(resid);

        public int MinimumHeight { get; private set; }

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

        public bool IsLayoutRequested { get; private set; }

        public void RequestLayout() => IsLayoutRequested = true;
    }
}
