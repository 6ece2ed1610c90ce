// Stand-in for the Android platform (Android.Graphics.LinearGradient): no Android runs here; nothing is drawn, the
// gradient keeps its line and colours.
namespace Android.Graphics
{
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
            X0 = x0;
            Y0 = y0;
            X1 = x1;
            Y1 = y1;
            Color0 = color0;
            Color1 = color1;
            Tile = tile;
        }

        public float X0 { get; }

        public float Y0 { get; }

        public float X1 { get; }

        public float Y1 { get; }

        public Color Color0 { get; }

        public Color Color1 { get; }

        public TileMode Tile { get; }
    }
}
