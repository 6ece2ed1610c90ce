// Stand-in for the Android platform (Android.Content.Intent, what the shared content calls): no Android runs here; see
// Intent.cs. An intent may name a service by its component; it goes into a Bundle as a parcelable.
using Android.OS;

namespace Android.Content
{
    public partial class Intent : IParcelable
    {
        public ComponentName Component { get; private set; }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }
    }
}
