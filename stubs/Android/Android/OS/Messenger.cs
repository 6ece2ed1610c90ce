// Stand-in for the Android platform (Android.OS.Messenger): no Android runs here; sends messages to a handler, either
// its own (made from a Handler) or that of the Messenger whose binder it was made from (a bound service's, a client's
// ReplyTo). The message is delivered at once (see Handler). A disposed Messenger cannot be used any more; Messengers
// made from its binder still can.
using System;

namespace Android.OS
{
    public sealed class Messenger : Java.Lang.Object
    {
        readonly MessengerBinder binder;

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

        MessengerBinder Peer => Disposed ? throw new ObjectDisposedException(nameof(Messenger)) : binder;
    }
}
