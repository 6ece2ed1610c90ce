// Stand-in for ZXing.Net.Mobile (ZXing.Mobile.MobileBarcodeScanner): no camera runs here. What the camera sees is the
// newest picture in the folder "camera" of the device's data folder; the scanner decodes it with the served ZXing.Net,
// as the real scanner decodes the camera's frames. No picture, or none with a code, is a scan the user cancelled: the
// result is null, as there.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        static Android.Content.Context context;

        // the scanner's activity runs in this application
        public static void Initialize(Android.App.Application application)
        {
            context = application;
        }

        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            if (context == null)
                throw new InvalidOperationException("MobileBarcodeScanner.Initialize was not called");
            // the picture is there at once: the scan is done when it is asked for
            return Task.FromResult(Decode(options ?? new MobileBarcodeScanningOptions()));
        }

        static Result Decode(MobileBarcodeScanningOptions options)
        {
            var camera = new DirectoryInfo(Path.Combine(Android.Content.Context.DataFolder, "camera"));
            var picture = camera.Exists ? camera.GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault() : null;
            if (picture == null)
                return null;

            using var image = Image.Load<Rgb24>(picture.FullName);
            var rgb = new byte[image.Width * image.Height * 3];
            image.CopyPixelDataTo(rgb);
            var reader = new BarcodeReaderGeneric
            {
                AutoRotate = options.AutoRotate ?? false,
                Options = options.ToDecodingOptions()
            };
            return reader.Decode(new RGBLuminanceSource(rgb, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.RGB24));
        }
    }
}
