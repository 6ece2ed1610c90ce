// Stand-in for AndroidX (AndroidX.AppCompat.Widget.Toolbar): no Android runs here; a bar of a layout with its title,
// which becomes an activity's action bar (AppCompatActivity.SetSupportActionBar).
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Title { get; set; }
    }
}
