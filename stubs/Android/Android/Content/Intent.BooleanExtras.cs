// Stand-in for the Android platform (Android.Content.Intent, boolean extras): no Android runs here.
namespace Android.Content
{
    public partial class Intent
    {
        public Intent PutExtra(string name, bool value)
        {
            (extras ??= new Android.OS.Bundle()).PutBoolean(name, value);
            return this;
        }
    }
}
