// Stand-in for AndroidX (AndroidX.Core.Content.ContextCompat, permissions): no Android runs here; see ContextCompat.cs.
using Android.Content;
using Android.Content.PM;

namespace AndroidX.Core.Content
{
    public static partial class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }
}
