// Stand-in for the Android platform (Android.Views.MenuInflater): no Android runs here; reads a menu of the app's XML
// (the app inflates its menus by Resource.Layout ids, so they lie in layout/): its <item>s, also within <group>s, with
// android:id, android:title (text or @string/name), android:icon, android:visible, android:enabled,
// android:orderInCategory, and showAsAction and actionViewClass (app: or android:).
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class MenuInflater : Java.Lang.Object
    {
        const string AppNs = "http://schemas.android.com/apk/res-auto";

        readonly Context context;

        public MenuInflater(Context context)
        {
            this.context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            var top = ResourceIdManager.LoadXml("layout", ResourceIdManager.GetName("Layout", menuRes));
            foreach (var element in top.Descendants("item")) ((MenuBuilder)menu).Add(CreateItem(element));
        }

        MenuItemImpl CreateItem(XElement element)
        {
            var attrs = new XmlAttributeSet(element);
            string Attribute(string name) => XmlAttributeSet.Android(attrs, name) ?? attrs.GetAttributeValue(AppNs, name);
            var id = Attribute("id");
            var item = new MenuItemImpl(id == null ? 0 : ResourceIdManager.ResolveId(id), int.TryParse(Attribute("orderInCategory"), out int order) ? order : 0,
                ResourceIdManager.ResolveString(Attribute("title") ?? ""));
            item.SetEnabled(Attribute("enabled") != "false");
            item.SetVisible(Attribute("visible") != "false");
            var icon = Attribute("icon");
            if (icon != null) item.Icon = new ResourceDrawable(ResourceIdManager.GetId("Drawable", icon.Substring(icon.IndexOf('/') + 1)));
            var showAsAction = Attribute("showAsAction") ?? "";
            item.IsActionButton = showAsAction.Contains("always") || showAsAction.Contains("ifRoom");
            var actionViewClass = Attribute("actionViewClass");
            if (actionViewClass != null) item.ActionView = LayoutInflater.CreateView(context, actionViewClass, null);
            return item;
        }
    }
}
