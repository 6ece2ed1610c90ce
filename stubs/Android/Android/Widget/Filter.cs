// Stand-in for the Android platform (Android.Widget.Filter): no Android runs here; filters an adapter's items by a
// text, the filtering and the publishing of its results done at once (Android does the first on a worker thread).
using Java.Lang;

namespace Android.Widget
{
    public abstract partial class Filter : Object
    {
        protected abstract FilterResults PerformFiltering(ICharSequence constraint);

        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

        public void InvokeFilter(ICharSequence constraint) => PublishResults(constraint, PerformFiltering(constraint));

        public class FilterResults : Object
        {
            public int Count { get; set; }

            public object Values { get; set; }
        }
    }
}
