// Stand-in for the Android platform (Android.Views.IWindowManager): no Android runs here; the manager of the windows
// on the screen (Context.GetSystemService("window")).
namespace Android.Views
{
    public interface IWindowManager : IViewManager
    {
    }
}
