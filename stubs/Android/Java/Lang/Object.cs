// Stand-in for the Android platform (Java.Lang.Object): no Android runs here; the base of the platform's objects, and of
// the app's classes that the platform hands back (adapters' items, views' tags).
namespace Java.Lang
{
    public class Object
    {
    }
}
