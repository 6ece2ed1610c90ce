// Stand-in for the Android platform (Android.App.Activity): no Android runs here; an activity has its window, whose
// content frame holds its views; the UI thread is the one thread here, so RunOnUiThread runs the action at once.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        Window window;

        public Window Window => window ??= new Window(this);

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => action();
    }
}
