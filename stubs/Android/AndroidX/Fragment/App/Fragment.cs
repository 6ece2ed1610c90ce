// Stand-in for AndroidX (AndroidX.Fragment.App.Fragment): no Android runs here; a fragment's context is the activity
// its fragment manager attached it to.
using Android.Content;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        public Context Context { get; internal set; }
    }
}
