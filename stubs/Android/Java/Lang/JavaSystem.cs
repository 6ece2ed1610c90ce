// Stand-in for the Android platform (Java.Lang.JavaSystem, java.lang.System): no Android runs here; the time in
// milliseconds since 1970 (UTC).
using System;

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
