/*
 * Wraps Android time and date pickers in dialog fragments that pass the chosen value to a
 * callback, and shows a modal spinner dialog with text. Each picker is built through NewInstance,
 * which stores the initial value and the callback on the fragment before the framework calls
 * OnCreateDialog. The spinner dialog lives in one static field, so ProgressDialog and CloseDialog
 * act on the most recent dialog only.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MeldaVex.PlattformExtensions;

public class TimePickerFragment : AndroidX.Fragment.App.DialogFragment
{
    private TimeSpan initTime;
    
    public static readonly string TagStr = $"X:{typeof(DatePickerFragment).Name.ToUpper()}";
    
    /// <summary>
    /// The callback field starts as a no-op delegate, so a selection never invokes null.
    /// </summary>
    public static TimePickerFragment NewInstance(TimeSpan startTime, Action<TimeSpan> inTimeSelected)
    {
        TimePickerFragment frag = new TimePickerFragment();
        frag.initTime = startTime;
        frag.timeSelectedHandler = inTimeSelected;
        return frag;
    }

    private Action<TimeSpan> timeSelectedHandler = delegate { };

    public override Dialog OnCreateDialog(Bundle? savedInstanceState)
    {
        // Opens at the hours and minutes of initTime in 24-hour mode; any days part is dropped, so
        // 1.02:30 opens at 02:30.
        TimePickerDialog dialog = new TimePickerDialog(Context, 16974394, SetTimeEvent, initTime.Hours, initTime.Minutes, true);
        return dialog;
    }

    private void SetTimeEvent(object? sender, TimePickerDialog.TimeSetEventArgs e)
    {
        // Seconds are always zero in the TimeSpan passed to the handler.
        TimeSpan time = new TimeSpan(e.HourOfDay, e.Minute, 0);
        timeSelectedHandler(time);
    }
    
}
public class DatePickerFragment : AndroidX.Fragment.App.DialogFragment
{
    private DateTime initDate;
    
    public static readonly string TagStr = $"X:{typeof(DatePickerFragment).Name.ToUpper()}";
    
    public static DatePickerFragment NewInstance(DateTime? startDate, Action<DateTime> onDateSelected)
    {
        DatePickerFragment frag = new DatePickerFragment();
        frag.dateSelectedHandler = onDateSelected;
        // A null start date opens the picker on today.
        frag.initDate = startDate ?? DateTime.Today;
        return frag;
    }

    private Action<DateTime> dateSelectedHandler = delegate { };

    public override Dialog OnCreateDialog(Bundle? savedInstanceState)
    {
        // Android pickers count months from 0, so January goes in as 0 and DateSetEvent adds 1
        // back: a picked month index of 11 becomes December.
        DatePickerDialog dialog = new DatePickerDialog(Context, 16974394, DateSetEvent, initDate.Year, initDate.Month - 1, initDate.Day);
        return dialog;
    }

    private void DateSetEvent(object? sender, DatePickerDialog.DateSetEventArgs e)
    {
        DateTime date = new DateTime(e.Year, e.Month + 1, e.DayOfMonth);
        Log.Debug(TagStr, date.ToLongDateString());
        dateSelectedHandler(date);
    }
    
}
    
public static class DialogHelper
{
    /// <summary>
    /// Does nothing when no dialog was shown or it is already hidden.
    /// </summary>
    public static void CloseDialog()
    {
        if (dialog == null || !dialog.IsShowing) 
            return;
        
        dialog.Dismiss();
    }    
    
    /// <summary>
    /// Holds only the latest progress dialog; showing another replaces this reference, and the
    /// earlier one can no longer be closed here.
    /// </summary>
    private static AlertDialog? dialog;

    /// <summary>
    /// Builds a horizontal row of an indeterminate spinner and the text, shows it as a
    /// non-cancelable dialog, then sizes the window to wrap its content. textcolor must be a string
    /// Color.ParseColor accepts, such as #000000, or the call throws. Must run on the UI thread
    /// with a context that can show dialogs.
    /// </summary>
    public static void ProgressDialog(Context context, string text, string textcolor = "#000000")
    {
        int pad = 30;
        LinearLayout linearLayout = new LinearLayout(context);
        linearLayout.Orientation = Android.Widget.Orientation.Horizontal;
        linearLayout.SetPadding(pad, pad, pad, pad);
        linearLayout.SetGravity(GravityFlags.Center);
        LinearLayout.LayoutParams? llParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        llParam.Gravity = GravityFlags.Center;
        linearLayout.LayoutParameters = llParam;

        ProgressBar progressBar = new ProgressBar(context);
        progressBar.Indeterminate = true;
        progressBar.SetPadding(0, 0, pad, 0);
        progressBar.LayoutParameters = llParam;

        // The text gets its own LayoutParams instance, since the first one is already attached to
        // the layout and the spinner.
        llParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        llParam.Gravity = GravityFlags.Center;
        TextView tvText = new TextView(context);
        tvText.Text = text;
        tvText.SetTextColor(Color.ParseColor(textcolor));
        tvText.SetTextSize(ComplexUnitType.Dip, 20);
        tvText.LayoutParameters = llParam;

        linearLayout.AddView(progressBar);
        linearLayout.AddView(tvText);

        AlertDialog.Builder builder = new AlertDialog.Builder(context);
        builder.SetCancelable(true);
        builder.SetView(linearLayout);

        dialog = builder.Create();
        // These calls override the builder's SetCancelable(true), so the back key and outside
        // touches don't dismiss the dialog; only CloseDialog does.
        dialog.SetCancelable(false);
        dialog.SetCanceledOnTouchOutside(false);
        dialog.Show();

        Window? window = dialog.Window;
        if (window != null)
        {
            Android.Views.IWindowManager wm = context.GetSystemService("window").JavaCast<Android.Views.IWindowManager>();
            WindowManagerLayoutParams layoutParams = new WindowManagerLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, WindowManagerTypes.Phone, WindowManagerFlags.Fullscreen, Format.Translucent);
            // The current attributes are copied so that only width and height change, to wrap
            // content.
            layoutParams.CopyFrom(dialog.Window.Attributes);
            layoutParams.Width = ViewGroup.LayoutParams.WrapContent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
            dialog.Window.Attributes = layoutParams;
        }
    }
}
