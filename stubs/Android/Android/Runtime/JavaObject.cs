// Stand-in for the Android platform (Xamarin.Android's Android.Runtime.JavaObject): no Android runs here; a .NET value
// handed to the platform where it takes a Java object, as an adapter's item.
namespace Android.Runtime
{
    internal sealed class JavaObject : Java.Lang.Object
    {
        public JavaObject(object instance)
        {
            Instance = instance;
        }

        public object Instance { get; }

        public override string ToString() => Instance.ToString();
    }
}
