// Stand-in for the Android platform (Android.Views.ViewGroup as a parent): no Android runs here.
namespace Android.Views
{
    public abstract partial class ViewGroup : IViewParent
    {
    }
}
