// Stand-in for the Android platform (Android.Views.MotionEventActions): no Android runs here; what a touch does.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }
}
