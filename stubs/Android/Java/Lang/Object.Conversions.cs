// Stand-in for the Android platform (Java.Lang.Object, Xamarin.Android's conversions): no Android runs here; an int
// becomes a Java Integer where the app hands it to the platform, and comes back by a cast.
namespace Java.Lang
{
    public partial class Object
    {
        public static implicit operator Object(int value) => new Integer(value);

        public static explicit operator int(Object value) => ((Integer)value).IntValue();
    }
}
