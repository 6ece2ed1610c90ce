// Stand-in for the Android platform (Android.Widget.EditText, cursor): no Android runs here; where the cursor stands.
namespace Android.Widget
{
    public partial class EditText
    {
        public int SelectionStart { get; private set; }

        public void SetSelection(int index) =>
            SelectionStart = index >= 0 && index <= Text.Length ? index : throw new Java.Lang.IndexOutOfBoundsException($"setSelection {index} out of bounds");
    }
}
