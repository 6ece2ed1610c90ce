// Stand-in for the Android platform (Java.Lang.IllegalStateException): no Android runs here; thrown when something is
// asked at a time it cannot be done (a fragment not attached, a transaction after the state was saved).
using System;

namespace Java.Lang
{
    public class IllegalStateException : Exception
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }
}
