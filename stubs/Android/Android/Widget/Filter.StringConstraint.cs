// Stand-in for the Android platform (Android.Widget.Filter, text): no Android runs here; Xamarin.Android's overload that
// takes the constraint as a .NET string.
namespace Android.Widget
{
    public abstract partial class Filter
    {
        public void InvokeFilter(string constraint) => InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint));
    }
}
