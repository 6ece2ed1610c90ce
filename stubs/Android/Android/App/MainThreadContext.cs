// Stand-in for the Android platform (the main thread's looper as the synchronization context): no Android runs here. As
// on Android, where an await on the main thread continues on the main thread, a continuation posted from another
// thread is a message for the main thread (the host's), which runs it with the other messages after its next command.
// It counts the app's async void methods started on the main thread that have not ended (work in flight).
using System.Threading;

namespace Android.App
{
    internal sealed class MainThreadContext : SynchronizationContext
    {
        // the thread that installs the app is its main thread
        internal static void Install()
        {
            MainThread = Thread.CurrentThread;
            operations = 0;
            SetSynchronizationContext(new MainThreadContext());
        }

        internal static Thread MainThread { get; private set; }

        static int operations;

        // the async void methods started on the main thread that have not ended
        internal static int Operations => Volatile.Read(ref operations);

        public override void Post(SendOrPostCallback d, object state) => ActivityManager.Post(() => d(state));

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        public override SynchronizationContext CreateCopy() => this;
    }
}
