// Stand-in for the Android platform (Android.Widget.CompoundButton, button drawable): no Android runs here; the
// drawable shown as the button (a check box's box), known by its Resource.Drawable id.
using Android.Graphics.Drawables;

namespace Android.Widget
{
    public abstract partial class CompoundButton
    {
        public Drawable ButtonDrawable { get; private set; }

        public void SetButtonDrawable(int resId) => ButtonDrawable = resId == 0 ? null : new ResourceDrawable(resId);
    }
}
