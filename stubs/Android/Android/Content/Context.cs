// Stand-in for the Android platform (Android.Content.Context): no Android runs here; the app's folders lie under the
// data folder that the host is given; the device's services (window manager, content resolver, resources) are one
// for all contexts.
using System.IO;
using Android.Content.Res;
using Android.Views;

namespace Android.Content
{
    public partial class Context : Java.Lang.Object
    {
        public const string WindowService = "window";

        static readonly WindowManagerImpl windowManager = new WindowManagerImpl();
        static readonly ContentResolver contentResolver = new ContentResolver();
        static readonly Resources resources = new Resources();

        // the device's data folder, set by the host (--data DIR)
        public static string DataFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data");

        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(DataFolder, "files")).FullName);

        public ContentResolver ContentResolver => contentResolver;

        public Resources Resources => resources;

        // the service of that name; none for a name the device does not know
        public Java.Lang.Object GetSystemService(string name) => name == WindowService ? windowManager : null;
    }
}
