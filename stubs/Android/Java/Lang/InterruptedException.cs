// Stand-in for the Android platform (Java.Lang.InterruptedException): no Android runs here; thrown to a thread that is
// interrupted while it waits; PrintStackTrace writes it to the error output as Java does.
using System;

namespace Java.Lang
{
    public class InterruptedException : Exception
    {
        public InterruptedException(string message) : base(message)
        {
        }

        public void PrintStackTrace() => Console.Error.WriteLine(ToString());
    }
}
