// Stand-in for the Android platform (Android.OS.CancellationSignal): no Android runs here; what a caller could cancel a
// running query with. A query here runs to its end before the call returns, so nothing is ever cancelled: the type is
// only handed on.
namespace Android.OS
{
    public sealed class CancellationSignal : Java.Lang.Object
    {
    }
}
