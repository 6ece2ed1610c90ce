// Stand-in for the Android platform (Android.Content.ActivityFlags): no Android runs here; the flags of an intent that
// the app sets, with their values on Android.
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        ExcludeFromRecents = 0x00800000,
        GrantReadUriPermission = 0x00000001,
        GrantWriteUriPermission = 0x00000002,
        GrantPersistableUriPermission = 0x00000040
    }
}
