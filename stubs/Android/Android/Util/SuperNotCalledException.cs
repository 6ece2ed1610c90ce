// Stand-in for the Android platform (Android.Util.SuperNotCalledException): no Android runs here; thrown when an
// activity's or fragment's lifecycle method does not call through to its base.
using System;

namespace Android.Util
{
    public class SuperNotCalledException : Exception
    {
        public SuperNotCalledException(string message) : base(message)
        {
        }
    }
}
