// Stand-in for the Android platform (the activity manager's part that runs services): no Android runs here; a bound
// service is made and created at its first bind (with Bind.AutoCreate) and lives on; its OnBind gives the binder that
// every client's connection gets. Service and clients share this one process and thread: a client is connected before
// BindService returns.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    internal static class ActiveServices
    {
        static readonly Dictionary<Type, IBinder> running = new Dictionary<Type, IBinder>();

        // binds the service the intent names; false if no installed service has that name
        internal static bool Bind(Intent intent, IServiceConnection connection, Bind flags)
        {
            var type = PackageManager.ServiceType(intent.Component);
            if (type == null) return false;
            if (!running.TryGetValue(type, out var binder))
            {
                if ((flags & Content.Bind.AutoCreate) == 0) return true;
                var service = (Service)Activator.CreateInstance(type);
                service.OnCreate();
                running[type] = binder = service.OnBind(intent);
            }
            connection.OnServiceConnected(intent.Component, binder);
            return true;
        }

        // a newly installed app: no service of it runs yet
        internal static void Clear() => running.Clear();
    }
}
