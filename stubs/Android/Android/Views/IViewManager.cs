// Stand-in for the Android platform (Android.Views.IViewManager): no Android runs here.
namespace Android.Views
{
    public interface IViewManager
    {
        void AddView(View view, ViewGroup.LayoutParams @params);

        void RemoveView(View view);
    }
}
