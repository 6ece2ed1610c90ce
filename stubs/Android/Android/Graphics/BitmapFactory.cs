// Stand-in for the Android platform (Android.Graphics.BitmapFactory): no Android runs here; ImageSharp decodes the
// image. As on Android, what cannot be read or decoded gives no bitmap, and InSampleSize takes the power of two at or
// below it.
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Android.Graphics
{
    public partial class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            // Only an IOException from opening or reading the file gives null in this stub; other
            // failures, such as an UnauthorizedAccessException for a file that may not be read,
            // are thrown, unlike Android, whose decodeFile catches any exception and returns null.
            try
            {
                using var stream = File.OpenRead(pathName);
                return Decode(stream, opts);
            }
            catch (IOException)
            {
                return null;
            }
        }

        public static Bitmap DecodeStream(Stream stream) => Decode(stream, null);

        static Bitmap Decode(Stream stream, Options opts)
        {
            if (opts != null) opts.OutWidth = opts.OutHeight = -1;
            if (opts != null && opts.InJustDecodeBounds)
            {
                var info = Image.Identify(stream);
                if (info != null)
                {
                    opts.OutWidth = info.Width;
                    opts.OutHeight = info.Height;
                }
                return null;
            }

            Image<Rgba32> image;
            try
            {
                image = Image.Load<Rgba32>(stream);
            }
            catch (ImageFormatException)
            {
                return null;
            }

            int sample = 1;
            while (sample * 2 <= (opts?.InSampleSize ?? 1)) sample *= 2;
            if (sample > 1)
                image.Mutate(x => x.Resize(System.Math.Max(1, image.Width / sample), System.Math.Max(1, image.Height / sample)));
            if (opts != null)
            {
                opts.OutWidth = image.Width;
                opts.OutHeight = image.Height;
            }
            return new Bitmap(image);
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }
    }
}
