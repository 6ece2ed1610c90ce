// Stand-in for the Android platform (Android.Views.InflateException): no Android runs here; what the layout inflater
// throws for a tag it has no view class for.
using System;

namespace Android.Views
{
    /// <summary>
    /// On Android it derives from Java.Lang.RuntimeException, not InvalidOperationException.
    /// </summary>
    public class InflateException : InvalidOperationException
    {
        public InflateException(string message) : base(message)
        {
        }
    }
}
