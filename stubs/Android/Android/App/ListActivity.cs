// Stand-in for the Android platform (Android.App.ListActivity): no Android runs here; an activity showing a list.
namespace Android.App
{
    public class ListActivity : Activity
    {
    }
}
