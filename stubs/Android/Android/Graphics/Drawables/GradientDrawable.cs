// Stand-in for the Android platform (Android.Graphics.Drawables.GradientDrawable): no Android runs here; a shape
// filled with a gradient of colours, with rounded corners.
namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        public GradientDrawable(Orientation orientation, int[] colors)
        {
            GradientOrientation = orientation;
            Colors = colors;
        }

        public Orientation GradientOrientation { get; }

        public int[] Colors { get; }

        public float CornerRadius { get; private set; }

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        /// <summary>
        /// Android's four diagonal orientations are missing here.
        /// </summary>
        public enum Orientation
        {
            TopBottom,
            BottomTop,
            LeftRight,
            RightLeft,
        }
    }
}
