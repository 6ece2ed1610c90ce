// Stand-in for the Android platform (Android.OS.Message): no Android runs here; what a Messenger carries: a code (What),
// its data and where to reply.
namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
        Bundle data;

        public int What { get; set; }

        // as on Android, a message without data gives an empty bundle to fill
        public Bundle Data
        {
            get => data ??= new Bundle();
            set => data = value;
        }

        public Messenger ReplyTo { get; set; }

        // the user id of the app that sent the message (set by Messenger.Send), -1 before
        public int SendingUid { get; internal set; } = -1;

        // the handler the message goes to
        internal Handler Target { get; set; }

        public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };
    }
}
