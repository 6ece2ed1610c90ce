// Stand-in for Xamarin.Essentials.MediaPicker (Android): this host has no camera, so taking a photo is not supported,
// as on a device without one.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        /// <summary>
        /// Always throws, even on a device with a camera, where Xamarin.Essentials would open the
        /// camera.
        /// </summary>
        public static Task<FileResult> CapturePhotoAsync() => throw new FeatureNotSupportedException("This device has no camera.");
    }
}
