using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// Rahmen eines Formularfeldes: meldet, wenn er sichtbar oder unsichtbar wird (ON_VISIBLECHANGED)
    /// </summary>
    public class FrmLinearLayout : LinearLayout
    {
        public FrmLinearLayout(Context context) : base(context)
        {
        }

        public event EventHandler<VisibleChangedEventArgs> OnVisibleChanged;

        /// <summary>sichtbar, unsichtbar oder weggefallen; ein Wechsel wird gemeldet</summary>
        public new ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                // Hides rather than overrides Visibility, so only assignments through a
                // FrmLinearLayout reference are reported, and setting the current state again
                // reports nothing.
                var before = base.Visibility;
                base.Visibility = value;
                if (before != value)
                {
                    OnVisibleChanged?.Invoke(this, new VisibleChangedEventArgs(value));
                }
            }
        }
    }
}
