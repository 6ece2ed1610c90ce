// Stand-in for the Android platform (Android.Graphics.Drawables.Shapes.RoundRectShape): no Android runs here; a
// rectangle with rounded corners (eight radii, x and y for each corner), an optional inset and its radii.
namespace Android.Graphics.Drawables.Shapes
{
    public class RoundRectShape : Shape
    {
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii)
        {
            OuterRadii = outerRadii;
            Inset = inset;
            InnerRadii = innerRadii;
        }

        public float[] OuterRadii { get; }

        public RectF Inset { get; }

        public float[] InnerRadii { get; }
    }
}
