// Stand-in for the Android platform (Java.Lang.IllegalArgumentException): no Android runs here; thrown for an argument
// that a method cannot take (a URI no provider knows).
using System;

namespace Java.Lang
{
    public class IllegalArgumentException : Exception
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }
}
