// Stand-in for the Android platform (Android.Widget.TextView, hint): no Android runs here; the text shown while the
// field is empty.
namespace Android.Widget
{
    public partial class TextView
    {
        public string Hint { get; set; }
    }
}
