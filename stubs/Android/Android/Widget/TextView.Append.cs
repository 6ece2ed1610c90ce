// Stand-in for the Android platform (Android.Widget.TextView): no Android runs here; text added to the end of a view's
// text.
namespace Android.Widget
{
    public partial class TextView
    {
        public void Append(string text) => Text = (Text ?? "") + text;
    }
}
