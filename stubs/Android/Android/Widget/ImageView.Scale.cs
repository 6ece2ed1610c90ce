// Stand-in for the Android platform (Android.Widget.ImageView, scale type): no Android runs here; how the image is
// fitted into the view.
namespace Android.Widget
{
    public partial class ImageView
    {
        public ScaleType ScaleTypeValue { get; private set; } = ScaleType.FitCenter;

        public void SetScaleType(ScaleType scaleType) => ScaleTypeValue = scaleType;

        public enum ScaleType
        {
            Matrix,
            FitXy,
            FitStart,
            FitCenter,
            FitEnd,
            Center,
            CenterCrop,
            CenterInside
        }
    }
}
