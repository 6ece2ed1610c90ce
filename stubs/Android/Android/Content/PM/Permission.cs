// Stand-in for the Android platform (Android.Content.PM.Permission): no Android runs here; whether the app holds a permission.
namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
        Denied = -1
    }
}
