// Stand-in for Xamarin.Essentials.Platform (Android): the activity the pickers show their windows over.
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Only stores this activity and ignores the bundle, while Xamarin.Essentials follows the
        /// current activity as it changes.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }
    }
}
