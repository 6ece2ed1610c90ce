// Stand-in for the Android platform (Java.Lang.SecurityException): no Android runs here; the app asked for what it has no
// permission for.
using System;

namespace Java.Lang
{
    public class SecurityException : Exception
    {
        public SecurityException(string message) : base(message)
        {
        }
    }
}
