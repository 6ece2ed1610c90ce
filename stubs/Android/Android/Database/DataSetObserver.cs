// Stand-in for the Android platform (Android.Database.DataSetObserver): no Android runs here; told when an adapter's
// data has changed.
namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public abstract void OnChanged();
    }
}
