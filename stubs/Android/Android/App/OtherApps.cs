// Stand-in for the device's other apps (dialer, messaging, maps, PDF viewer): no Android runs here, and no other app is
// installed; one activity takes what the app hands over to them by an implicit intent (dial, sendto, view) and shows
// what it was handed: the action, the address (the intent's data) and the text (the message's body). Back returns.
using Android.OS;
using Android.Widget;

namespace Android.App
{
    [Activity(Label = "Andere App")]
    internal class OtherApps : Activity
    {
        // whether one of the device's other apps takes the intent
        internal static bool Takes(Content.Intent intent) =>
            intent.Action == Content.Intent.ActionDial || intent.Action == Content.Intent.ActionSendto || intent.Action == Content.Intent.ActionView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var content = new LinearLayout(this) { Orientation = Orientation.Vertical };
            foreach (var line in new[] { Intent.Action, Intent.Data?.ToString(), Intent.GetStringExtra("sms_body") })
                if (line != null) content.AddView(new TextView(this) { Text = line });
            SetContentView(content);
        }
    }
}
