// Stand-in for the Android platform (Android.Widget.SeekBar): no Android runs here; a progress bar that the user drags,
// which reports each change of its progress (set by the code or by the user) to its ProgressChanged handlers.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : this(context, null)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public new int Progress
        {
            get => base.Progress;
            set => SetProgress(value, false);
        }

        // the progress, kept between 0 and Max; a change is reported
        internal void SetProgress(int value, bool fromUser)
        {
            value = Math.Clamp(value, 0, Max);
            if (value == base.Progress) return;
            base.Progress = value;
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, fromUser));
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }
}
