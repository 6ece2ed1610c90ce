// Stand-in for the Android platform (Android.Graphics.PaintFlags): no Android runs here; how a text is painted.
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 0x01,
        UnderlineText = 0x08,
        StrikeThruText = 0x10
    }
}
