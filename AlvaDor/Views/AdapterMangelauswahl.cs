/*
 * Shows RecordMangelInhalt entries from a plain list, with no empty item, as number, title and
 * optional content text, using a separate layout for the selected row.
 */
#nullable enable

using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views {
    /// <summary>
    /// SimpleAdapter für AdapterMangelauswahl
    /// </summary>
    public class AdapterMangelauswahl : AdapterBase<RecordMangelInhalt> {
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdapterMangelauswahl(AdapterHostInfo hostInfo, System.Collections.Generic.IList<RecordMangelInhalt> items) : base(hostInfo, items, false) {
        }
        /// <inheritdoc/>
        public override View GetView(int position, View? convertView, ViewGroup? parent) {
            var item = GetItemAtPosition(position);
            View? v = convertView;
            int t = GetItemViewType(position); // 0/1 => Selected(fett) / Normal

            // A recycled view whose Tag holds the other view type is replaced by a fresh
            // inflation.
            if (v == null || (int)v.Tag! != t) {
                v = Context.LayoutInflater.Inflate(t == 0 ? Resource.Layout.AdpMangelauswahlSelected : Resource.Layout.AdpMangelauswahl, null)!;
                v.Tag = t;
            }
            // Number and title views must exist in both layouts, since they are dereferenced with
            // !; txMaInhalt may be absent.
            v.FindViewById<TextView>(Resource.Id.txMaMangelNr)!.Text = item.Nummer;
            v.FindViewById<TextView>(Resource.Id.txMaTitel)!.Text = item.Titel;
            TextView? tv = v.FindViewById<TextView>(Resource.Id.txMaInhalt);
            if(tv != null) {
                tv.Text = item.Inhalt;
            }
            return v;
        }
    }
}
