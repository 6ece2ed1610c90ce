// Stand-in for the Android platform (Android.App.Service): no Android runs here; an app's component without a screen
// that clients bind (Context.BindService): the platform makes it and calls OnCreate when it is first bound, and hands
// the binder of its OnBind to the clients (ActiveServices).
using Android.Content;
using Android.OS;
using Android.Util;

namespace Android.App
{
    public abstract class Service : Context
    {
        public virtual void OnCreate() => Log.Debug(nameof(Service), GetType().FullName + " created");

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy() => Log.Debug(nameof(Service), GetType().FullName + " destroyed");
    }
}
