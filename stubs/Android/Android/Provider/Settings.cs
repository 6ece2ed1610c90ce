// Stand-in for the Android platform (Android.Provider.Settings): no Android runs here; the device's secure settings.
// ANDROID_ID is made once (64 random bits in hex, as Android makes it at the first start) and kept in the data folder.
using System;
using System.IO;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId) return null;
                var file = Path.Combine(Context.DataFolder, "settings", AndroidId);
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, ((ulong)Random.Shared.NextInt64()).ToString("x16"));
                }
                return File.ReadAllText(file).Trim();
            }
        }
    }
}
