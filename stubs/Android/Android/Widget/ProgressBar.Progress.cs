// Stand-in for the Android platform (Android.Widget.ProgressBar): no Android runs here; the bar's progress (0 to Max).
namespace Android.Widget
{
    public partial class ProgressBar
    {
        public int Max { get; set; } = 100;

        public int Progress { get; set; }
    }
}
