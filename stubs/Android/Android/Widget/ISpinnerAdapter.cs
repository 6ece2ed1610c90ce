// Stand-in for the Android platform (Android.Widget.ISpinnerAdapter): no Android runs here; an adapter for a spinner.
namespace Android.Widget
{
    public partial interface ISpinnerAdapter : IAdapter
    {
    }
}
