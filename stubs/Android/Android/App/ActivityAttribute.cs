// Stand-in for the Android platform (Xamarin.Android's Android.App.ActivityAttribute): no Android runs here; what the
// manifest says of an activity: its label (its first title), whether it is the launcher's entry, its launch mode.
using System;
using Android.Content.PM;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public bool MainLauncher { get; set; }

        public LaunchMode LaunchMode { get; set; }
    }
}
