// Stand-in for the Android platform (Android.Content.ComponentName): no Android runs here; a component (service,
// activity) by its package and its class name.
namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }
}
