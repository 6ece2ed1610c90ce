// Stand-in for the Android platform (Java.Lang.IndexOutOfBoundsException): no Android runs here; thrown for a position
// outside a text or list.
using System;

namespace Java.Lang
{
    public class IndexOutOfBoundsException : Exception
    {
        public IndexOutOfBoundsException(string message) : base(message)
        {
        }
    }
}
