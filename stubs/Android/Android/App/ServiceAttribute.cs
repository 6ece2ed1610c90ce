// Stand-in for the Android platform (Xamarin.Android's Android.App.ServiceAttribute): no Android runs here; what the
// manifest says of a service: its class name as other apps bind it (PackageManager.InstallComponents reads it), the
// permission a client needs, the process it runs in (here: the one process of the app).
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }

        public bool Exported { get; set; }

        public string Permission { get; set; }

        public string Process { get; set; }
    }
}
