// Stand-in for the Android platform (Android.OS.IParcelable): no Android runs here; marks what may be put into a Bundle as
// a parcelable value (an Intent). Nothing leaves this process, so nothing is written to a parcel.
namespace Android.OS
{
    public interface IParcelable
    {
    }
}
