// Stand-in for the Android platform (Android.Graphics.Drawables.ColorDrawable): no Android runs here; a plain colour.
namespace Android.Graphics.Drawables
{
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
