// Stand-in for the Android platform (Java.Util.Concurrent.Semaphore): no Android runs here; permits a thread waits for
// (Acquire) until another gives one back (Release).
using System.Threading;

namespace Java.Util.Concurrent
{
    public class Semaphore : Java.Lang.Object
    {
        readonly SemaphoreSlim permits;

        public Semaphore(int permits)
        {
            this.permits = new SemaphoreSlim(permits);
        }

        public void Acquire() => permits.Wait();

        public void Release() => permits.Release();

        public int AvailablePermits() => permits.CurrentCount;
    }
}
