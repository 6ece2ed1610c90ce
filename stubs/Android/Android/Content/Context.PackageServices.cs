// Stand-in for the Android platform (Android.Content.Context, what the shared content calls): no Android runs here;
// see Context.cs. The app's package, its services (bound through ActiveServices) and its permissions (PackageManager)
// are one for all its contexts.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    public partial class Context
    {
        static readonly PackageManager packageManager = new PackageManager();

        public string PackageName => ActivityManager.PackageName;

        public Context ApplicationContext => Application.Context;

        public PackageManager PackageManager => packageManager;

        public bool BindService(Intent service, IServiceConnection conn, Bind flags) => ActiveServices.Bind(service, conn, flags);

        public Permission CheckSelfPermission(string permission) => PermissionManager.Check(permission);

        // lets the package reach the URI (a file the app shares) with the mode the flags give
        public void GrantUriPermission(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags) =>
            ContentResolver.Grant(toPackage, uri, modeFlags);
    }
}
