// Stand-in for the Android platform (Android.Views.LayoutInflater): no Android runs here; reads the app's layout XML
// (layout/<name>.xml, the name of the id in the app's Resource.Layout) and creates its views by tag: a plain tag is a
// platform view (Android.Widget, Android.Views), a dotted one the class of that full name (any case); a <fragment>
// tag is the fragment of its android:name (or class), which the activity's fragment manager makes and adds.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class LayoutInflater : Java.Lang.Object
    {
        static readonly string[] platformNamespaces = { "Android.Widget", "Android.Views" };

        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var top = ResourceIdManager.LoadXml("layout", ResourceIdManager.GetName("Layout", resource));
            var view = CreateViewTree(top, root);
            if (root == null) return view;
            var @params = root.GenerateLayoutParams(new XmlAttributeSet(top));
            if (!attachToRoot)
            {
                view.LayoutParameters = @params;
                return view;
            }
            root.AddView(view, @params);
            return root;
        }

        View CreateViewTree(XElement element, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(element);
            if (element.Name.LocalName == "fragment")
            {
                var activity = context as AndroidX.Fragment.App.FragmentActivity ?? throw new InvalidOperationException("a <fragment> is only inflated in a FragmentActivity");
                return activity.SupportFragmentManager.InflateFragment(parent, attrs);
            }
            var view = CreateView(context, element.Name.LocalName, attrs);
            foreach (var child in element.Elements())
            {
                var group = view as ViewGroup ?? throw new InvalidOperationException($"<{element.Name.LocalName}> holds no views");
                group.AddView(CreateViewTree(child, group), group.GenerateLayoutParams(new XmlAttributeSet(child)));
            }
            return view;
        }

        // the view of the tag's class, made as the inflater makes it (attrs null: as code makes it)
        internal static View CreateView(Context context, string tag, IAttributeSet attrs)
        {
            var type = tag.Contains('.')
                ? AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes).FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase) && typeof(View).IsAssignableFrom(t))
                : platformNamespaces.Select(n => typeof(View).Assembly.GetType(n + "." + tag)).FirstOrDefault(t => t != null);
            var ctor = type?.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                ?? throw new InflateException($"Error inflating class {tag}");
            return (View)ctor.Invoke(new object[] { context, attrs });
        }

        static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }
    }
}
