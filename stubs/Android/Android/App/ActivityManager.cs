// Stand-in for the Android platform (the device's activity manager and the app's main thread): no Android runs here.
// The host installs the app (its Application is made and created) and starts its launcher activity; the activities of
// the app's one task lie on a stack, the top one on the screen. As on Android, what the app asks for on the main thread
// (starting or finishing an activity, committing a fragment transaction, rebuilding the options menu) is posted as a
// message and runs after the code that asked for it; the host runs the messages after each of its commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    internal static class ActivityManager
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly System.Collections.Concurrent.ConcurrentQueue<Action> messages = new System.Collections.Concurrent.ConcurrentQueue<Action>();

        internal static Assembly App { get; private set; }

        internal static Application Application { get; private set; }

        internal static IReadOnlyList<Activity> Activities => stack;

        internal static Activity Top => stack.Count > 0 ? stack[stack.Count - 1] : null;

        // installs the app of the assembly: what an earlier app left on the screen goes, its Application (the class
        // marked [Application], else the platform's own) is made and created
        internal static Application Install(Assembly app)
        {
            App = app;
            ResourceIdManager.App = app;
            stack.Clear();
            messages.Clear();
            MainThreadContext.Install();
            PermissionManager.Install();
            ((WindowManagerImpl)Application.Context.GetSystemService(Context.WindowService)).RemoveAll();
            var type = app.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false)) ?? typeof(Application);
            Application = (Application)Activator.CreateInstance(type);
            // as on Android, the app's content providers are created before its Application's OnCreate
            Content.PM.PackageManager.InstallComponents(app);
            Application.OnCreate();
            if (!Application.Created) throw new Util.SuperNotCalledException($"Application {type.FullName} did not call through to super.onCreate()");
            return Application;
        }

        // the activity marked MainLauncher in the app
        internal static Type Launcher =>
            App.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true)
            ?? throw new ActivityNotFoundException($"{App.GetName().Name} has no activity with MainLauncher = true");

        static readonly System.Threading.SemaphoreSlim posted = new System.Threading.SemaphoreSlim(0);

        internal static void Post(Action message)
        {
            messages.Enqueue(message);
            posted.Release();
        }

        // waits for a message from the app's work in flight (its async methods started on the main thread); false when
        // none is in flight or none came in time
        internal static bool AwaitMessage(TimeSpan timeout) => MainThreadContext.Operations > 0 && posted.Wait(timeout);

        // runs the posted messages, and those they post, until none is left
        internal static void RunMessages()
        {
            while (messages.TryDequeue(out var message)) message();
        }

        // the activity class the intent names; an implicit intent goes to the stand-in of the device's other apps, if it
        // takes it, but not with a file:// URI, which the app may not hand to another app
        internal static Type Resolve(Intent intent) =>
            intent.ComponentType ?? (intent.Data?.Scheme == "file" ? throw new FileUriExposedException($"{intent.Data} exposed beyond app through Intent.getData()")
                : OtherApps.Takes(intent) ? typeof(OtherApps) : throw new ActivityNotFoundException($"No Activity found to handle {intent}"));

        // starts the activity the intent names on top of the task; with requestCode >= 0 its result goes back to the caller
        internal static void Launch(Intent intent, Activity caller, int requestCode)
        {
            var type = Resolve(intent);
            var top = Top;
            var attribute = type.GetCustomAttribute<ActivityAttribute>(false);
            // Of the intent's flags only SingleTop is heeded here; Android also acts on others,
            // such as ClearTop and NewTask.
            if (top != null && top.GetType() == type && !top.IsFinishing
                && (attribute?.LaunchMode == LaunchMode.SingleTop || (intent.Flags & ActivityFlags.SingleTop) != 0))
            {
                bool resumed = top.State == ActivityState.Resumed;
                if (resumed) top.PerformPause();
                top.PerformNewIntent(intent);
                if (resumed) top.PerformResume();
                return;
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Attach(Application, intent, attribute?.Label ?? PackageName, requestCode >= 0 ? caller : null, requestCode);
            if (top?.State == ActivityState.Resumed) top.PerformPause();
            stack.Add(activity);
            // Saved state is always null here; Android passes a Bundle when it recreates an
            // activity.
            activity.PerformCreate(null);
            if (!activity.IsFinishing) activity.PerformStart();
            if (!activity.IsFinishing) activity.PerformResume();
            if (top != null && activity.State == ActivityState.Resumed && top.State == ActivityState.Started) top.PerformStop();
        }

        // takes the finished activity off the task: its result goes to the activity that started it for one, the
        // activity below comes back on the screen
        internal static void Remove(Activity activity)
        {
            int index = stack.IndexOf(activity);
            if (index < 0) return;
            if (activity.State == ActivityState.Resumed) activity.PerformPause();
            stack.RemoveAt(index);
            activity.SendResult();
            if (index == stack.Count && Top != null) Top.BringToFront();
            if (activity.State == ActivityState.Started) activity.PerformStop();
            activity.PerformDestroy();
        }

        // the app's package name: its assembly's name, as an app without a manifest package gets it
        internal static string PackageName => (App ?? Assembly.GetEntryAssembly()).GetName().Name.ToLowerInvariant();
    }

    // where an activity is in its lifecycle
    internal enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Destroyed
    }
}
