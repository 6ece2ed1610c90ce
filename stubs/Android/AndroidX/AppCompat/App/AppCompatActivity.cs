// Stand-in for AndroidX (AndroidX.AppCompat.App.AppCompatActivity): no Android runs here; an activity whose action bar
// is the toolbar of its layout that it sets (none otherwise: the app's theme has no action bar of its own). The
// action bar shows the activity's title and, as buttons, the action items of its options menu.
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Widget.Toolbar toolbar)
        {
            SupportActionBar?.Detach();
            SupportActionBar = toolbar == null ? null : new ActionBar(this, toolbar);
        }
    }
}
