// Stand-in for the Android platform (Android.Views.InputMethods.ImeAction): no Android runs here; the action key of
// the keyboard for a field.
namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        Done = 6,
        Next = 5,
    }
}
