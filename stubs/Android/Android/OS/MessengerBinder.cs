// Stand-in for the Android platform (the binder behind Android.OS.Messenger): no Android runs here; a client's
// Messenger made from it sends to the handler of the Messenger that gave it out. The service and its clients live in
// this one process, so a message is handed over as it is (no parcel is written).
namespace Android.OS
{
    internal sealed class MessengerBinder : Java.Lang.Object, IBinder
    {
        internal MessengerBinder(Handler target)
        {
            Target = target;
        }

        internal Handler Target { get; }
    }
}
