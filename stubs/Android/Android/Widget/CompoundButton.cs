// Stand-in for the Android platform (Android.Widget.CompoundButton): no Android runs here; a button with a checked
// state (android:checked), which a tap toggles before its click listener hears of it; a change is told to CheckedChange.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public abstract partial class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = XmlAttributeSet.Android(attrs, "checked") == "true";
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal override bool ClickableByDefault => true;

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        internal virtual void Toggle() => Checked = !Checked;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }
}
