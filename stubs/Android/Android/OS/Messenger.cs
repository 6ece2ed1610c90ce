// Stand-in for the Android platform (Android.OS.Messenger): no Android runs here; sends messages to a handler, either
// its own (made from a Handler) or that of the Messenger whose binder it was made from (a bound service's, a client's
// ReplyTo). The message is delivered at once (see Handler).
using System;

namespace Android.OS
{
    public sealed class Messenger : Java.Lang.Object
    {
        readonly MessengerBinder binder;
        bool disposed;

        public Messenger(Handler target)
        {
            binder = new MessengerBinder(target);
        }

        public Messenger(IBinder target)
        {
            binder = (MessengerBinder)target;
        }

        public IBinder Binder => Peer;

        public void Send(Message message) => Peer.Target.SendMessage(message);

        // the managed peer is released: this instance can no longer be used (Messengers made from its binder still can)
        public void Dispose() => disposed = true;

        MessengerBinder Peer => disposed ? throw new ObjectDisposedException(nameof(Messenger)) : binder;
    }
}
