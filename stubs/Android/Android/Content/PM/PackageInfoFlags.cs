// Stand-in for the Android platform (Android.Content.PM.PackageInfoFlags): no Android runs here; what a package manager
// query includes, with the values of Android.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 0x10000
    }
}
