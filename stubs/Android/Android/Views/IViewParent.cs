// Stand-in for the Android platform (Android.Views.IViewParent): no Android runs here; what holds a view (a view group).
namespace Android.Views
{
    public partial interface IViewParent
    {
    }
}
