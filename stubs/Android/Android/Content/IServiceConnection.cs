// Stand-in for the Android platform (Android.Content.IServiceConnection): no Android runs here; told when a service that
// the app binds (Context.BindService) is connected, with the binder the service gave, and when it is gone.
using Android.OS;

namespace Android.Content
{
    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);

        void OnServiceDisconnected(ComponentName name);
    }
}
