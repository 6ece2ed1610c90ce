// Stand-in for the Android platform (Android.Content.Context, external files): no Android runs here; the app's folder
// on the external storage (external/files under the data folder), or its sub-folder of a type such as Pictures.
using System.IO;

namespace Android.Content
{
    public partial class Context
    {
        public Java.IO.File GetExternalFilesDir(string type) =>
            new Java.IO.File(Directory.CreateDirectory(Path.Combine(DataFolder, "external", "files", type ?? "")).FullName);
    }
}
