// Stand-in for the Android platform (Android.Views.View, who has the focus): no Android runs here; one view of the app
// has the focus at a time; a view that takes it (RequestFocus) tells FocusChange, and so does the one that loses it.
using System;

namespace Android.Views
{
    public partial class View
    {
        static View focused;

        public bool HasFocus => focused == this;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public bool RequestFocus()
        {
            if (!Enabled) return false;
            if (focused == this) return true;
            var previous = focused;
            focused = this;
            previous?.FocusChange?.Invoke(previous, new FocusChangeEventArgs(false));
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (focused != this) return;
            focused = null;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }
    }
}
