// Stand-in for the Android platform (Android.Content.Res.Resources): no Android runs here; the device's configuration.
namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        internal Resources()
        {
        }

        public Configuration Configuration { get; } = new Configuration();
    }
}
