/*
 * Provides a filterable list of strings for an adapter view. The full list is kept in allItems and
 * the currently visible subset in matchItems, and Count, GetItem and GetView read only from
 * matchItems. The nested filter runs a case-insensitive substring search over allItems and swaps
 * in the matches, or restores the full list when the search text is empty. PublishResults then
 * asks the view to redraw. AdpRecAnzeige feeds the same adapter with the Anzeige strings of
 * records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MeldaVex.DBConnection;
using Http = Android.App;

namespace AlvaDor.Views.Adapter
{
    public class AdpActv : ArrayAdapter
    {
        /// <summary>
        /// The unfiltered source, set once in the constructor; every filter pass searches this
        /// list, not the previous matches, so narrowing and widening the search both work.
        /// </summary>
        private readonly IList<string> allItems;
        private readonly LayoutInflater inflater;
        /// <summary>
        /// The visible subset: it is refilled in place for an empty search and replaced by a new
        /// list for a non-empty one. The base ArrayAdapter's own list does not drive what is shown.
        /// </summary>
        private System.Collections.Generic.List<string> matchItems = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The array is copied into a list, and matchItems starts as the full list so everything is
        /// visible before the first filter pass.
        /// </summary>
        public AdpActv(Http.Activity context, string[] items) : base(context, Resource.Layout.AdpEingabe, items)
        {
            this.inflater = context.LayoutInflater;
            this.Filter = new SuggestionsFilter(this);
            this.allItems = items.ToList();
            this.matchItems.Clear();
            this.matchItems.AddRange(this.allItems);
        }

        /// <summary>
        /// A null list is accepted here: the base gets null and matchItems stays empty, so Count is
        /// 0.
        /// </summary>
        public AdpActv(Http.Activity context, IList<string> items) : base(context, Resource.Layout.AdpEingabe, items?.ToList())
        {
            this.inflater = context.LayoutInflater;
            this.Filter = new SuggestionsFilter(this);
            this.allItems = items;
            this.matchItems.Clear();
            if (this.allItems != null)
                this.matchItems.AddRange(this.allItems);
        }
        
        public override int Count => matchItems.Count;

        public override Filter Filter { get; }
        
        /// <summary>
        /// Out-of-range positions return null instead of throwing; GetView then shows null text.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            if (position < 0 || position >= matchItems.Count)
                return null;
            
            return new Java.Lang.String(matchItems[position]);
        }
        
        public override Android.Views.View GetView(int position, Android.Views.View convertView,
          Android.Views.ViewGroup parent)
        {
            // Only one row layout exists, so any recycled view can be reused without checking its
            // type.
            var view = convertView ?? inflater.Inflate(Resource.Layout.AdpEingabe, null);
            view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = GetItem(position)?.ToString();
            return view;
        }
        
        
        private class SuggestionsFilter : Filter
        {
            private readonly AdpActv adapter;

            public SuggestionsFilter(AdpActv adapter)
            {
                this.adapter = adapter;
            }

            /// <summary>
            /// Android runs this on a worker thread. The static ThisLock serializes it with
            /// PublishResults. Example: for allItems ["Wien", "Graz"] and the text "IE", IndexOf
            /// finds "ie" in "Wien", so matchItems becomes ["Wien"] and Count is 1.
            /// </summary>
            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence? constraint)
            {
                lock (ThisLock)
                {
                    var returnObj = new FilterResults();

                    try
                    {
                        var searchFor = constraint?.ToString();
                        if (!string.IsNullOrEmpty(searchFor))
                        {
                            List<string> results = new List<string>();
                            var all = this.adapter.allItems.Where(i =>
                              i.IndexOf(searchFor!, StringComparison.InvariantCultureIgnoreCase) >= 0);
                            List<Java.Lang.String> MatchesJava = new List<Java.Lang.String>();
                            foreach (var item in all)
                            {
                                MatchesJava.Add(new Java.Lang.String(item));
                                results.Add(item);
                            }
                            
                            adapter.matchItems = results;
                            // Values and Count are filled in, but PublishResults ignores them and
                            // reads the adapter directly.
                            returnObj.Values = MatchesJava.ToArray();
                            returnObj.Count = results.Count;
                        }
                        else
                        {
                            // An empty or null search restores the full list; returnObj keeps its
                            // default values.
                            this.adapter.matchItems.Clear();
                            this.adapter.matchItems.AddRange(this.adapter.allItems);
                        }
                    }
                    catch (Exception err)
                    {
                      // Exceptions are logged to the shared collector and the result object is
                      // still returned, so the view keeps whatever matchItems holds at that point.
                      BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(err);
                    }
                 
                    return returnObj;
                }
            }

            protected override void PublishResults(Java.Lang.ICharSequence? constraint, FilterResults? results)
            {
                lock (ThisLock)
                {
                    this.adapter.NotifyDataSetChanged();
                }
            }

            /// <summary>
            /// Because the lock is static, filtering is serialized across every instance of this
            /// adapter, not per adapter.
            /// </summary>
            private static readonly object ThisLock = new object();
          }
    }

    /// <summary>
    /// Positions refer to matchItems, so a position maps back to the original record list only
    /// while no filter is applied.
    /// </summary>
    public class AdpRecAnzeige : AdpActv
    {
        public AdpRecAnzeige(Http.Activity context, List<IRecAnzeige> items) :
          base(context, GetItems(items))
        {
        }

        public AdpRecAnzeige(Http.Activity context, IList<IRecAnzeige> items) :
          base(context, GetItems(items))
        {
        }

        /// <summary>
        /// Throws on a null list, since Select needs a source.
        /// </summary>
        private static string[] GetItems(IList<IRecAnzeige> items)
        {
            return items.Select(p => p.Anzeige).ToArray();
        }
    }
}
