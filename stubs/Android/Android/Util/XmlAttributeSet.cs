// Stand-in for the Android platform (the attributes of a layout's tag, as the platform's LayoutInflater reads them):
// no Android runs here.
using System.Xml.Linq;

namespace Android.Util
{
    internal sealed class XmlAttributeSet : IAttributeSet
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        readonly XElement element;

        public XmlAttributeSet(XElement element)
        {
            this.element = element;
        }

        public string GetAttributeValue(string namespaceUri, string attribute) =>
            element.Attribute(XName.Get(attribute, namespaceUri ?? ""))?.Value;

        // an android: attribute
        internal static string Android(IAttributeSet attrs, string attribute) => attrs?.GetAttributeValue(AndroidNs, attribute);
    }
}
