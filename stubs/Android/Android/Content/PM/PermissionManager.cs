// Stand-in for the Android platform (the device's permission manager, as of Android 14): no Android runs here. The
// app holds the normal permissions it uses from its installation (network access); a runtime permission (posting
// notifications) is asked of the user in the system's dialog when the app requests it, and held once allowed;
// writing to shared storage is granted to no app of this Android version, and a request for it shows nothing.
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace Android.Content.PM
{
    internal static class PermissionManager
    {
        static readonly string[] normal = { Manifest.Permission.Internet, Manifest.Permission.AccessNetworkState };
        static readonly string[] runtime = { Manifest.Permission.PostNotifications };
        static readonly HashSet<string> granted = new HashSet<string>();

        // a new installation holds its normal permissions only
        internal static void Install()
        {
            granted.Clear();
            granted.UnionWith(normal);
        }

        internal static void GrantOwn(string permission) => granted.Add(permission);

        internal static Permission Check(string permission) => granted.Contains(permission) ? Permission.Granted : Permission.Denied;

        // the runtime permissions not held yet are asked for, one dialog after the other, after the code that requests
        // them; as the system's dialog is an activity of its own, the app's activity is paused while it asks
        internal static void Request(Activity activity, string[] permissions)
        {
            var asked = new Queue<string>(permissions.Where(p => runtime.Contains(p) && !granted.Contains(p)).Distinct());
            if (asked.Count == 0) return;
            ActivityManager.Post(() =>
            {
                if (activity.State == ActivityState.Resumed) activity.PerformPause();
                Ask(activity, asked);
            });
        }

        static void Ask(Activity activity, Queue<string> asked)
        {
            if (asked.Count == 0)
            {
                if (activity == ActivityManager.Top && activity.State == ActivityState.Started) activity.PerformResume();
                return;
            }
            var permission = asked.Dequeue();
            new AlertDialog.Builder(activity)
                .SetTitle($"„{ActivityManager.App.GetName().Name}“ die Berechtigung {permission.Substring(permission.LastIndexOf('.') + 1)} erteilen?")
                .SetCancelable(false)
                .SetPositiveButton("Zulassen", (sender, e) =>
                {
                    granted.Add(permission);
                    Ask(activity, asked);
                })
                .SetNegativeButton("Nicht zulassen", (sender, e) => Ask(activity, asked))
                .Show();
        }
    }
}
