// Stand-in for the Android platform (Android.Content.Res.Resources, display): no Android runs here; the metrics of the
// phone's display, its sides swapped while the configuration holds it sideways.
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources
    {
        // a phone of 1080 x 1920 pixels at 2.625 pixels to the dp (420 dpi)
        const int ShortSide = 1080, LongSide = 1920;

        public DisplayMetrics DisplayMetrics => Configuration.Orientation == Orientation.Landscape
            ? new DisplayMetrics(LongSide, ShortSide, 2.625f)
            : new DisplayMetrics(ShortSide, LongSide, 2.625f);
    }
}
