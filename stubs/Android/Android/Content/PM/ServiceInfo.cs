// Stand-in for the Android platform (Android.Content.PM.ServiceInfo): no Android runs here; an installed service, by its
// package and its class name.
namespace Android.Content.PM
{
    public class ServiceInfo : Java.Lang.Object
    {
        internal ServiceInfo(string packageName, string name)
        {
            PackageName = packageName;
            Name = name;
        }

        public string PackageName { get; }

        public string Name { get; }
    }
}
