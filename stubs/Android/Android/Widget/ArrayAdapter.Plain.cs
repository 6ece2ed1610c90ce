// Stand-in for the Android platform (Android.Widget.ArrayAdapter, not generic): no Android runs here; an adapter of a
// list of items, each row a text view of the app's row layout with the item's text; filtered by a text.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter : BaseAdapter, IFilterable
    {
        readonly Context context;
        readonly int resource;
        readonly List<object> objects;

        public ArrayAdapter(Context context, int resource, IList objects)
        {
            this.context = context;
            this.resource = resource;
            this.objects = objects?.Cast<object>().ToList() ?? new List<object>();
        }

        public override int Count => objects.Count;

        public virtual Filter Filter => null;

        public override Java.Lang.Object GetItem(int position) => new Java.Lang.String(objects[position]?.ToString());

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            (view as TextView ?? throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView")).Text = GetItem(position)?.ToString() ?? "";
            return view;
        }
    }
}
