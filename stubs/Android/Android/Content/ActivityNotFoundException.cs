// Stand-in for the Android platform (Android.Content.ActivityNotFoundException): no Android runs here; thrown when no
// activity on the device handles an intent.
using System;

namespace Android.Content
{
    /// <summary>
    /// A plain Exception here; on Xamarin.Android it derives from Java.Lang.RuntimeException.
    /// </summary>
    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
