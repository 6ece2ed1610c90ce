// Stand-in for the Android platform (Android.Views.View, background resource): no Android runs here; the background is
// the app's drawable resource.
using Android.Graphics.Drawables;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>
        /// Unlike Android, an id of 0 gives a drawable here rather than removing the background.
        /// </summary>
        public void SetBackgroundResource(int resid) => Background = new ResourceDrawable(resid);
    }
}
