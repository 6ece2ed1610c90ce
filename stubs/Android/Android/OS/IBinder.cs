// Stand-in for the Android platform (Android.OS.IBinder): no Android runs here; the handle a bound service gives its
// clients (Service.OnBind), through which they reach it (here: a Messenger's binder, see MessengerBinder).
namespace Android.OS
{
    public interface IBinder
    {
    }
}
