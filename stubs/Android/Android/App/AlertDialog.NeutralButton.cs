// Stand-in for the Android platform (Android.App.AlertDialog.Builder, neutral button): no Android runs here.
using System;
using Android.Content;

namespace Android.App
{
    public partial class AlertDialog
    {
        public partial class Builder
        {
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons[(int)DialogButtonType.Neutral] = (text, handler);
                return this;
            }
        }
    }
}
