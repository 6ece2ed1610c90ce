// Stand-in for the Android platform (Java.IO.IOException): no Android runs here; reading or writing a file failed.
using System;

namespace Java.IO
{
    public class IOException : Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }
}
