// Stand-in for the Android platform (Android.Content.IDialogInterface): no Android runs here; a dialog, as its
// listeners are handed it.
namespace Android.Content
{
    public interface IDialogInterface
    {
        void Dismiss();
    }
}
