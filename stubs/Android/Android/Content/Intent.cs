// Stand-in for the Android platform (Android.Content.Intent): no Android runs here; what to start: an activity class
// of the app (explicit), or an action with data that another app would handle (implicit: the stand-in of the device's
// other apps, Android.App.OtherApps, takes dial, sendto and view; any other fails as on a device without such an app);
// with its extras.
using System;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSendto = "android.intent.action.SENDTO";

        Bundle extras;

        public Intent()
        {
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Flags = o.Flags;
            ComponentType = o.ComponentType;
            if (o.extras != null) extras = new Bundle(o.extras);
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        public ActivityFlags Flags { get; private set; }

        // the activity class the intent names
        internal Type ComponentType { get; set; }

        public Bundle Extras => extras == null ? null : new Bundle(extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name) => extras?.GetString(name);

        public bool GetBooleanExtra(string name, bool defaultValue) => extras?.GetBoolean(name, defaultValue) ?? defaultValue;

        public double GetDoubleExtra(string name, double defaultValue) => extras?.GetDouble(name, defaultValue) ?? defaultValue;

        public override string ToString() =>
            "Intent { " + string.Join(" ", new[]
            {
                Action == null ? null : "act=" + Action,
                Data == null ? null : "dat=" + Data,
                Flags == 0 ? null : $"flg=0x{(int)Flags:x}",
                ComponentType == null ? null : "cmp=" + ComponentType.FullName,
                extras == null ? null : "(has extras)"
            }.Where(part => part != null)) + " }";
    }
}
