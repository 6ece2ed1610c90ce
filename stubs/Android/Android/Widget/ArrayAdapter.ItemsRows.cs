// Stand-in for the Android platform (Android.Widget.ArrayAdapter<T>, items and rows): no Android runs here; the context
// it inflates its rows in, its items as the type they are, and rows whose text goes to one text view of the row layout.
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public partial class ArrayAdapter<T>
    {
        int textViewResourceId;

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : this(context, resource, objects)
        {
            this.textViewResourceId = textViewResourceId;
        }

        public Context Context => context;

        public new T GetItem(int position) => objects[position];
    }
}
