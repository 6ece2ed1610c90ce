// Stand-in for the Android platform (Android.App.Application): no Android runs here; the host creates the app's Application.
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

        public static Context Context => context ??= new Context();
    }
}
