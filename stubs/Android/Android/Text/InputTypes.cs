// Stand-in for the Android platform (Android.Text.InputTypes): no Android runs here; what kind of text a field takes.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        NumberFlagSigned = 0x1000,
        NumberFlagDecimal = 0x2000,
        ClassDatetime = 4,
        TextFlagMultiLine = 0x20000,
        TextFlagImeMultiLine = 0x40000,
    }
}
