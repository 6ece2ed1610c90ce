// Stand-in for the Android platform (Android.Content.Context, what the shared content calls): no Android runs here;
// see Context.cs.
using System.Reflection;

namespace Android.Content
{
    public partial class Context
    {
        // the app's package name: its assembly's name, as an app without a manifest package gets it
        public string PackageName => Assembly.GetEntryAssembly().GetName().Name.ToLowerInvariant();
    }
}
