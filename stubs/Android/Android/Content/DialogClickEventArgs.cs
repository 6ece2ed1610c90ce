// Stand-in for the Android platform (Android.Content.DialogClickEventArgs): no Android runs here; which button of a
// dialog was pressed (a DialogButtonType).
using System;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}
