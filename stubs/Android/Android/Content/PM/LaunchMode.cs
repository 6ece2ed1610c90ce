// Stand-in for the Android platform (Android.Content.PM.LaunchMode): no Android runs here; how an activity is started
// when it is already on top (SingleTop: it gets the intent through OnNewIntent, and no new one is made).
namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1
    }
}
