// Stand-in for the Android platform (Android.Graphics.Bitmap): no Android runs here; the pixels are an ImageSharp
// image, scaled and written as PNG or JPEG by ImageSharp.
using System;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        Image<Rgba32> image;

        internal Bitmap(Image<Rgba32> image)
        {
            this.image = image;
        }

        public int Width => Pixels.Width;

        public int Height => Pixels.Height;

        Image<Rgba32> Pixels => image ?? throw new InvalidOperationException("Can't call on a recycled bitmap");

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap(src.Pixels.Clone(x => x.Resize(new ResizeOptions
            {
                Size = new Size(dstWidth, dstHeight),
                Mode = ResizeMode.Stretch,
                Sampler = filter ? KnownResamplers.Bicubic : KnownResamplers.NearestNeighbor
            })));

        // PNG is lossless and takes no quality; JPEG takes 0..100
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
                Pixels.SaveAsPng(stream);
            else
                Pixels.SaveAsJpeg(stream, new JpegEncoder { Quality = Math.Clamp(quality, 1, 100) });
            return true;
        }

        public void Recycle()
        {
            image?.Dispose();
            image = null;
        }

        public enum CompressFormat
        {
            Jpeg,
            Png
        }
    }
}
