// Stand-in for the Android platform (Java.Lang.Object): no Android runs here; the base of the platform's objects, and of
// the app's classes that the platform hands back (adapters' items, views' tags). Disposing it lets go of its Java peer,
// as on Xamarin.Android: what the platform already took from it (an intent that was started) stays.
using System;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        // the peer was let go
        internal bool Disposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) => Disposed = true;
    }
}
