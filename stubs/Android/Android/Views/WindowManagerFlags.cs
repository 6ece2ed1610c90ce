// Stand-in for the Android platform (Android.Views.WindowManagerFlags): no Android runs here.
using System;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 0x400
    }
}
