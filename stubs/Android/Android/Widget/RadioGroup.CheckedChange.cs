// Stand-in for the Android platform (Android.Widget.RadioGroup, checked change): no Android runs here; a radio button
// of the group that gets checked tells the group, which tells CheckedChange with the button's id.
using System;
using Android.Views;

namespace Android.Widget
{
    public partial class RadioGroup
    {
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        protected override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is RadioButton rb)
                rb.CheckedChange += (sender, e) =>
                {
                    // Unchecking all with Check(-1) raises no CheckedChange here; Android reports
                    // -1.
                    if (e.IsChecked) CheckedChange?.Invoke(this, new CheckedChangeEventArgs(rb.Id));
                };
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }
}
