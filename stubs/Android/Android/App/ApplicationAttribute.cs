// Stand-in for the Android platform (Xamarin.Android's Android.App.ApplicationAttribute): no Android runs here; marks
// the app's Application class, which the host creates when it starts the app.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
    }
}
