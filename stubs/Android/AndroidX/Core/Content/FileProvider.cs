// Stand-in for AndroidX (AndroidX.Core.Content.FileProvider): no Android runs here; the content URI under which the app
// shares one of its files with other apps: the provider's authority, then the file's path in the app's files folder
// (shared as "files"). A file outside that folder cannot be shared, as on Android.
using System;
using Android.Content;

namespace AndroidX.Core.Content
{
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string root = context.FilesDir.AbsolutePath.TrimEnd('/') + "/";
            if (!file.AbsolutePath.StartsWith(root, StringComparison.Ordinal))
                throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + file.AbsolutePath);
            return Android.Net.Uri.Parse("content://" + authority + "/files/" + Uri.EscapeDataString(file.AbsolutePath.Substring(root.Length)).Replace("%2F", "/"));
        }
    }
}
