// Stand-in for the Android platform (Android.Widget.ChoiceMode): no Android runs here; how many rows of a list can be
// checked.
namespace Android.Widget
{
    public enum ChoiceMode
    {
        None = 0,
        Single = 1
    }
}
