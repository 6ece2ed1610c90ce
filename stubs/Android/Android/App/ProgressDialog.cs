// Stand-in for the Android platform (Android.App.ProgressDialog): no Android runs here; an alert dialog with a title
// and the message of the work going on; the back key cancels it while it is cancelable, which raises CancelEvent.
using System;
using Android.Content;

namespace Android.App
{
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        public event EventHandler CancelEvent;

        public override void OnBackPressed()
        {
            bool wasShowing = IsShowing;
            base.OnBackPressed();
            if (wasShowing && !IsShowing) CancelEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
