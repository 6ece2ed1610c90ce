// Stand-in for the Android platform (Android.OS.Bundle): no Android runs here; the saved state handed to a dialog
// fragment when it makes its dialog (nothing is saved here: no process is ever killed and restored).
namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }
}
