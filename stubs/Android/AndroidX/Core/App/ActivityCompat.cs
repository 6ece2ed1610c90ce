// Stand-in for AndroidX (AndroidX.Core.App.ActivityCompat): no Android runs here; asks the user for permissions. The user
// here allows what the app asks for: the permissions are granted at once (no dialog is shown).
using Android.App;
using Android.Content.PM;

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => PackageManager.Grant(permissions);
    }
}
