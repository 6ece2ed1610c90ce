// Stand-in for the Android platform (Android.Widget.IFilterable): no Android runs here; an adapter whose items a text
// filters.
namespace Android.Widget
{
    public interface IFilterable
    {
        Filter Filter { get; }
    }
}
