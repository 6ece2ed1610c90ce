// Stand-in for the Android platform (Android.Content.Context): no Android runs here; the app's folders lie under the
// data folder that the host is given.
using System.IO;

namespace Android.Content
{
    public class Context
    {
        // the device's data folder, set by the host (--data DIR)
        public static string DataFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data");

        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(DataFolder, "files")).FullName);
    }
}
