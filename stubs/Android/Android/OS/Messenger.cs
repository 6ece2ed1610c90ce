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

        // the sender is this process's app: the one app installed here
        public void Send(Message message)
        {
            message.SendingUid = Process.MyUid();
            Peer.Target.SendMessage(message);
        }

        MessengerBinder Peer => Disposed ? throw new ObjectDisposedException(nameof(Messenger)) : binder;
    }
}
