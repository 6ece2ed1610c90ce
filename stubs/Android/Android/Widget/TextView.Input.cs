// Stand-in for the Android platform (Android.Widget.TextView): no Android runs here; the kind of text a field takes
// and its keyboard action, kept as the code sets them.
using Android.Text;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public partial class TextView
    {
        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public ImeAction ImeOptions { get; set; }
    }
}
