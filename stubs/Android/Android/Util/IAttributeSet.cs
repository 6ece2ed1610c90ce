// Stand-in for the Android platform (Android.Util.IAttributeSet): no Android runs here; the attributes of a view's tag
// in a layout, handed to the view's constructor.
namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceUri, string attribute);
    }
}
