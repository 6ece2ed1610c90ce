// Stand-in for the Android platform (Android.Content.PM.ResolveInfo): no Android runs here; a component that answers an
// intent (PackageManager.QueryIntentServices).
namespace Android.Content.PM
{
    public class ResolveInfo : Java.Lang.Object
    {
        internal ResolveInfo(ServiceInfo serviceInfo)
        {
            ServiceInfo = serviceInfo;
        }

        public ServiceInfo ServiceInfo { get; }
    }
}
