// Stand-in for the Android platform (Android.Content.Res.Configuration): no Android runs here; the device is a phone
// held upright until the host turns it.
namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }
}
