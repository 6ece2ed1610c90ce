// Stand-in for the Android platform (Android.Util.ComplexUnitType): no Android runs here.
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Dip = 1
    }
}
