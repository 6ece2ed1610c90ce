// Stand-in for the Android platform (Android.Widget.ArrayAdapter): no Android runs here; an adapter of a list of items,
// each row a text view with the item's text: the platform's row layout, or one of the app's whose view is a text view.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly int resource;
        readonly List<T> objects;

        public ArrayAdapter(Context context, int resource) : this(context, resource, new List<T>())
        {
        }

        public ArrayAdapter(Context context, int resource, IList<T> objects)
        {
            this.context = context;
            this.resource = resource;
            this.objects = new List<T>(objects);
        }

        public override int Count => objects.Count;

        public override T this[int position] => objects[position];

        public override long GetItemId(int position) => position;

        public void Add(T @object)
        {
            objects.Add(@object);
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = resource == Android.Resource.Layout.SimpleSpinnerDropDownItem || resource == Android.Resource.Layout.SimpleListItem1
                ? new TextView(context) { Id = Android.Resource.Id.Text1 }
                : LayoutInflater.From(context).Inflate(resource, parent, false);
            ((textViewResourceId != 0 ? view.FindViewById<TextView>(textViewResourceId) : view as TextView) ?? throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView")).Text = objects[position]?.ToString() ?? "";
            return view;
        }
    }
}
