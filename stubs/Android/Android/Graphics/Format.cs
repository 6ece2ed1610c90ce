// Stand-in for the Android platform (Android.Graphics.Format): no Android runs here.
namespace Android.Graphics
{
    public enum Format
    {
        Opaque = -1,
        Translucent = -3
    }
}
