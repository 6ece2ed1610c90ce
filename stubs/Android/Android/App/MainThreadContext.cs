// Stand-in for the Android platform (the main thread's looper as the synchronization context): no Android runs here. As
// on Android, where an await on the main thread continues on the main thread, a continuation posted from another
// thread is a message for the main thread (the host's), which runs it with the other messages after its next command.
using System.Threading;

namespace Android.App
{
    internal sealed class MainThreadContext : SynchronizationContext
    {
        // the thread that installs the app is its main thread
        internal static void Install()
        {
            MainThread = Thread.CurrentThread;
            SetSynchronizationContext(new MainThreadContext());
        }

        internal static Thread MainThread { get; private set; }

        public override void Post(SendOrPostCallback d, object state) => ActivityManager.Post(() => d(state));

        public override SynchronizationContext CreateCopy() => this;
    }
}
