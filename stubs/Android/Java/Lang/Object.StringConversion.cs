// Stand-in for the Android platform (Java.Lang.Object, Xamarin.Android's conversions): no Android runs here; a string
// becomes a Java String where the app hands it to the platform (a view's tag).
namespace Java.Lang
{
    public partial class Object
    {
        public static implicit operator Object(string value) => value == null ? null : new String(value);
    }
}
