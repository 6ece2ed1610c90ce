// Stand-in for the Android platform (Android.Views.IMenu): no Android runs here; an options menu (see MenuBuilder).
namespace Android.Views
{
    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }
}
