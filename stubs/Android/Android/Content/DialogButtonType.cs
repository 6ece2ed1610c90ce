// Stand-in for the Android platform (Android.Content.DialogButtonType): no Android runs here.
namespace Android.Content
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }
}
