// Stand-in for the Android platform (Android.OS.Handler): no Android runs here; receives the messages sent to it
// (through a Messenger) in HandleMessage. Sender and handler live in this one process and thread, so a message is
// handled at once, before the send returns.
using Android.Util;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public virtual void HandleMessage(Message msg) => Log.Debug(nameof(Handler), $"{GetType().Name} does not handle message {msg.What}");

        internal bool SendMessage(Message msg)
        {
            msg.Target = this;
            HandleMessage(msg);
            return true;
        }
    }
}
