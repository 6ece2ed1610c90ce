// Stand-in for the Android platform (Android.Views.View): no Android runs here; whether a view takes the focus and
// which view the focus moves to from it, kept as the code sets them.
namespace Android.Views
{
    public partial class View
    {
        public bool Focusable { get; set; }

        public int NextFocusForwardId { get; set; } = NoId;

        public int NextFocusDownId { get; set; } = NoId;

        public int NextFocusRightId { get; set; } = NoId;

        public int NextFocusLeftId { get; set; } = NoId;

        public int NextFocusUpId { get; set; } = NoId;
    }
}
