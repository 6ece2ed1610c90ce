// Stand-in for the Android platform (Android.App.TimePickerDialog): no Android runs here; an alert dialog whose title
// shows the picked time; OK reports it, Abbrechen does not.
using System;
using Android.Content;

namespace Android.App
{
    public class TimePickerDialog : AlertDialog
    {
        readonly bool is24HourView;
        int hourOfDay;
        int minute;

        /// <summary>
        /// themeResId is ignored in this stub, unlike Android, which styles the dialog with that
        /// theme.
        /// </summary>
        public TimePickerDialog(Context context, int themeResId, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.is24HourView = is24HourView;
            UpdateTime(hourOfDay, minute);
            SetButton((int)DialogButtonType.Positive, "OK", (sender, e) => callBack?.Invoke(this, new TimeSetEventArgs(this.hourOfDay, this.minute)));
            SetButton((int)DialogButtonType.Negative, "Abbrechen", null);
        }

        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            this.hourOfDay = hourOfDay;
            minute = minuteOfHour;
            var time = DateTime.Today.AddHours(hourOfDay).AddMinutes(minuteOfHour);
            SetTitle(time.ToString(is24HourView ? "HH:mm" : "h:mm tt", System.Globalization.CultureInfo.InvariantCulture));
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }

            public int Minute { get; }
        }
    }
}
