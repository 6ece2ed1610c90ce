// Stand-in for AndroidX (AndroidX.AppCompat.App.AlertDialog): no Android runs here; the platform's alert dialog.
using Android.Content;

namespace AndroidX.AppCompat.App
{
    public class AlertDialog : Android.App.AlertDialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(context)
            {
            }
        }
    }
}
