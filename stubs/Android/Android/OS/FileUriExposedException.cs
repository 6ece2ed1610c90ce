// Stand-in for the Android platform (Android.OS.FileUriExposedException): no Android runs here; thrown when the app hands
// a file:// URI to another app (from Android 7 on), which may not read the app's files: it shares them by a content URI.
using System;

namespace Android.OS
{
    public class FileUriExposedException : Exception
    {
        public FileUriExposedException(string message) : base(message)
        {
        }
    }
}
