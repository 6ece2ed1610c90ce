// Stand-in for the Android platform (Android.Content.PM.PackageManager): no Android runs here; what is installed on the
// device: the app's content providers and services, as its manifest declares them from their [ContentProvider] and
// [Service] attributes, and the permissions its services declare. The host or a test installs the app's components
// (InstallComponents); as on Android, a provider is made, given its context and created (OnCreate) when the app is
// installed. One app is installed here, so a service is known by its class name.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        static readonly Dictionary<string, ContentProvider> providers = new Dictionary<string, ContentProvider>();
        static readonly Dictionary<string, Type> services = new Dictionary<string, Type>();

        // installs the components of the app's assembly; those of an app installed before are gone
        public static void InstallComponents(Assembly app)
        {
            providers.Clear();
            services.Clear();
            ActiveServices.Clear();
            foreach (var type in app.GetTypes())
            {
                var service = type.GetCustomAttribute<ServiceAttribute>(false);
                if (service != null) services[service.Name ?? type.FullName] = type;
                // a permission the app declares for its own service is held by the app
                if (service?.Permission != null) PermissionManager.GrantOwn(service.Permission);

                var providerAttribute = type.GetCustomAttribute<ContentProviderAttribute>(false);
                if (providerAttribute == null) continue;
                var provider = (ContentProvider)Activator.CreateInstance(type);
                foreach (string authority in providerAttribute.Authorities) providers[authority] = provider;
                provider.AttachInfo(Application.Context);
            }
        }

        // the provider of the authority; none where no installed app serves it
        internal static ContentProvider Provider(string authority) => authority != null && providers.TryGetValue(authority, out var provider) ? provider : null;

        // the installed service the component names; none if there is no such service
        internal static Type ServiceType(ComponentName component) =>
            component != null && services.TryGetValue(component.ClassName, out var type) ? type : null;

        // the packages that run as the user id: the one app's for its id, none for another
        public string[] GetPackagesForUid(int uid) => uid == Android.OS.Process.MyUid() ? new[] { ActivityManager.PackageName } : null;

        // the installed services that answer the intent: the one its component names
        public IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags)
        {
            var found = new List<ResolveInfo>();
            if (ServiceType(intent.Component) != null)
                found.Add(new ResolveInfo(new ServiceInfo(intent.Component.PackageName, intent.Component.ClassName)));
            return found;
        }
    }
}
