// Stand-in for AndroidX (AndroidX.Core.App.ActivityCompat): no Android runs here; asks the device for permissions (see
// PermissionManager).
using Android.App;
using Android.Content.PM;

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => PermissionManager.Request(activity, permissions);
    }
}
