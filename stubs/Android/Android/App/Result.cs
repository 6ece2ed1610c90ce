// Stand-in for the Android platform (Android.App.Result): no Android runs here; an activity's result code.
namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }
}
