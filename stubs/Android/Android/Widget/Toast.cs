// Stand-in for the Android platform (Android.Widget.Toast): no Android runs here; a shown toast is a window (its text
// view) on the window manager until the host has shown it.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        readonly Context context;
        View view;

        public Toast(Context context)
        {
            this.context = context;
        }

        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) =>
            new Toast(context) { view = new TextView(context) { Text = text }, Duration = duration };

        public void Show()
        {
            var windowManager = (IWindowManager)context.GetSystemService(Context.WindowService);
            var @params = new WindowManagerLayoutParams { Type = WindowManagerTypes.Toast, Width = ViewGroup.LayoutParams.WrapContent, Height = ViewGroup.LayoutParams.WrapContent };
            windowManager.AddView(view, @params);
        }
    }
}
