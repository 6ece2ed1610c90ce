// Stand-in for the Android platform (Android.Content.Context, broadcasts): no Android runs here. A broadcast goes to the
// receivers that listen for its action; the app registers none and no other app is installed here, so it reaches no
// one, and the activity manager notes it in the log as Android does.
using Android.App;
using Android.Util;

namespace Android.Content
{
    public partial class Context
    {
        public void SendBroadcast(Intent intent) =>
            ActivityManager.Post(() => Log.Debug("ActivityManager", $"broadcast {intent}: no receiver"));
    }
}
