/*
 * Event data that carries the Android visibility state of a control.
 */
using System;
using Android.Views;

namespace AlvaDor.Views.ParserControls
{
    public class VisibleChangedEventArgs : EventArgs
    {
        public VisibleChangedEventArgs(ViewStates visibility)
        {
            Visibility = visibility;
        }

        public ViewStates Visibility { get; }
    }
}
