// Stand-in for AndroidX (AndroidX.Fragment.App.DialogFragment): no Android runs here; a fragment shown as the dialog
// it makes.
using Android.App;
using Android.OS;

namespace AndroidX.Fragment.App
{
    public class DialogFragment : Fragment
    {
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Context);
    }
}
