// Stand-in for the Android platform (Android.Graphics.BitmapFactory, a file in full): no Android runs here.
namespace Android.Graphics
{
    public partial class BitmapFactory
    {
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);
    }
}
