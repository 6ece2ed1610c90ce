// Stand-in for the Android platform (Android.Graphics.Drawables.ShapeDrawable): no Android runs here; a shape and the
// paint it is filled with.
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shape s)
        {
            Shape = s;
        }

        public Shape Shape { get; }

        public Paint Paint { get; } = new Paint();
    }
}
