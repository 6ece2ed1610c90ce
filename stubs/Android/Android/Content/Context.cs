// Stand-in for the Android platform (Android.Content.Context): no Android runs here; the app's folders lie under the
// data folder that the host is given; the device's services (window manager, content resolver, resources) are one
// for all contexts.
using System.IO;
using Android.App;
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

        // starts the activity the intent names, after the code that asks (an implicit intent that no activity handles
        // fails at once); the activity gets a copy of the intent, as Android passes it on
        public void StartActivity(Intent intent)
        {
            ActivityManager.Resolve(intent);
            var copy = new Intent(intent);
            ActivityManager.Post(() => ActivityManager.Launch(copy, this as Activity, -1));
        }

        // the preferences of that name, a file in the data folder's shared_prefs
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", name + ".xml"));
    }
}
