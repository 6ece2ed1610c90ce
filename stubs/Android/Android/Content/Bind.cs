// Stand-in for the Android platform (Android.Content.Bind): no Android runs here; how Context.BindService binds, with
// the values of Android.
using System;

namespace Android.Content
{
    [Flags]
    public enum Bind
    {
        AutoCreate = 1
    }
}
