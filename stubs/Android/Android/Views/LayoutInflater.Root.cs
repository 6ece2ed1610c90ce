// Stand-in for the Android platform (Android.Views.LayoutInflater, inflate into a root): no Android runs here; as on
// Android, the inflated views are attached to the root when there is one.
namespace Android.Views
{
    public partial class LayoutInflater
    {
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
    }
}
