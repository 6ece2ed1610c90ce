/*
 * Shows each address book entry's Bezeichnung in a single-line row. A recycled row is reused only
 * when the view type stored in its Tag matches the position's type. GetEmptyItem supplies a blank
 * entry to the base class.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using BriteDor;
using ValreVio;
using QuaneNo.Base;

namespace AlvaDor.Views.Adapter
{
    public class AdpAdressbuch : AdpBase<EVwAdrbuch>
    {
        /// <summary>
        /// One shared blank instance: GetEmptyItem returns the same object on every call.
        /// </summary>
        readonly EVwAdrbuch emptyItem = new EVwAdrbuch();

        public AdpAdressbuch(AdapterHostInfo hostInfo, IList<EVwAdrbuch> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
        {

        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            EVwAdrbuch item = GetItemAtPosition(position);

            View view = convertView;

            int viewType = GetItemViewType(position);

            // Tag holds the view type the row was inflated for; a missing view or a different type
            // forces a fresh inflate.
            if (view == null || (int)view.Tag != viewType)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);

                view.Tag = viewType;
            }

            view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = item.Bezeichnung;

            return view;
        }

        protected override EVwAdrbuch GetEmptyItem()
        {
            return emptyItem;
        }
    }
}
