// Stand-in for the Android platform (Android.Graphics.BitmapFactory): no Android runs here; a bitmap from bytes of an
// image file.
using System.IO;

namespace Android.Graphics
{
    public partial class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) =>
            DecodeStream(new MemoryStream(data, offset, length));
    }
}
