// Stand-in for AndroidX (AndroidX.Core.Content.ContextCompat, colour state lists): no Android runs here; a selector of
// the app's resources (drawable/name.xml or color/name.xml) as a ColorStateList: each item's colour and states.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    public static partial class ContextCompat
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        // the platform's ids of the states a selector names
        static readonly Dictionary<string, int> StateIds = new Dictionary<string, int>
        {
            ["state_focused"] = 16842908, ["state_enabled"] = 16842910, ["state_checked"] = 16842912,
            ["state_selected"] = 16842913, ["state_pressed"] = 16842919,
        };

        public static ColorStateList GetColorStateList(Context context, int id)
        {
            XElement selector;
            try
            {
                selector = ResourceIdManager.LoadXml("drawable", ResourceIdManager.GetName("Drawable", id));
            }
            catch (System.InvalidOperationException)
            {
                selector = ResourceIdManager.LoadXml("color", ResourceIdManager.GetName("Color", id));
            }
            var items = selector.Elements("item").ToList();
            // Only the five states above are read; AndroidX takes any state attribute of an item.
            var states = items.Select(item => item.Attributes()
                .Where(a => a.Name.Namespace == AndroidNs && StateIds.ContainsKey(a.Name.LocalName))
                .Select(a => (bool)a ? StateIds[a.Name.LocalName] : -StateIds[a.Name.LocalName]).ToArray()).ToArray();
            var colors = items.Select(item =>
            {
                // An item's android:alpha is ignored here, unlike AndroidX, which scales the
                // colour by it.
                var value = (string)item.Attribute(AndroidNs + "color");
                return value.StartsWith("@color/") ? ColorValue(value.Substring("@color/".Length)) : Android.Graphics.Color.ParseColor(value).ToArgb();
            }).ToArray();
            return new ColorStateList(states, colors);
        }
    }
}
