// Stand-in for the Android platform (Android.App.Application): no Android runs here; the host creates the app's
// Application (ActivityManager.Install) before any of its activities.
using Android.Content;

namespace Android.App
{
    public class Application : Context
    {
        static Context context;

        public Application()
        {
            context = this;
        }

        /// <summary>
        /// Before any Application is made, this gives a bare Context, not the app's.
        /// </summary>
        public static Context Context => context ??= new Context();

        // the app is created: its activities may start from here on
        public virtual void OnCreate() => Created = true;

        internal bool Created { get; private set; }
    }
}
