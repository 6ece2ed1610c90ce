// Stand-in for the Android platform (Android.Preferences.PreferenceManager): no Android runs here; the app's default
// preferences are those named after its package.
using Android.App;
using Android.Content;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
            context.GetSharedPreferences(ActivityManager.PackageName + "_preferences", FileCreationMode.Private);
    }
}
