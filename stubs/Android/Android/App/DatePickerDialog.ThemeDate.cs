// Stand-in for the Android platform (Android.App.DatePickerDialog, default theme and chosen date): no Android runs
// here; the dialog in the app's theme, and the chosen day as a DateTime (month counted from 0 as Android does).
using System;
using Android.Content;

namespace Android.App
{
    public partial class DatePickerDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> listener, int year, int monthOfYear, int dayOfMonth)
            : this(context, 0, listener, year, monthOfYear, dayOfMonth)
        {
        }

        public partial class DateSetEventArgs
        {
            public DateTime Date => new DateTime(Year, Month + 1, DayOfMonth);
        }
    }
}
