// Stand-in for the Android platform (Android.Content.PM.Permission): no Android runs here; whether the app holds a
// permission, with the values of Android.
namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
