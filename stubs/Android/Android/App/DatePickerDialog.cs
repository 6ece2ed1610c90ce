// Stand-in for the Android platform (Android.App.DatePickerDialog): no Android runs here; an alert dialog whose title
// shows the picked date (German, as the device is set); OK reports it, Abbrechen does not. Months count from 0.
using System;
using System.Globalization;
using Android.Content;

namespace Android.App
{
    public partial class DatePickerDialog : AlertDialog
    {
        int year;
        int month;
        int dayOfMonth;

        public DatePickerDialog(Context context, int themeResId, EventHandler<DateSetEventArgs> listener, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            UpdateDate(year, monthOfYear, dayOfMonth);
            SetButton((int)DialogButtonType.Positive, "OK", (sender, e) => listener?.Invoke(this, new DateSetEventArgs(this.year, month, this.dayOfMonth)));
            SetButton((int)DialogButtonType.Negative, "Abbrechen", null);
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            this.year = year;
            this.month = month;
            this.dayOfMonth = dayOfMonth;
            SetTitle(new DateTime(year, month + 1, dayOfMonth).ToString("D", CultureInfo.GetCultureInfo("de-AT")));
        }

        public partial class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int month, int dayOfMonth)
            {
                Year = year;
                Month = month;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }

            public int Month { get; }

            public int DayOfMonth { get; }
        }
    }
}
