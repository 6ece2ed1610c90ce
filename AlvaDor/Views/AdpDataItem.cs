/*
 * Generic adapter that shows any DataItem as a row of its Data value and Text, with the row
 * background tagged by position for the base class's click handling. View type 0 uses the selected
 * layout and others the plain one; subclasses can swap both through the virtual getters.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using BriteDor;
using LorleVel;
using MeldaVex.PlattformExtensions;
using AbsResource = Android.Resource;

namespace AlvaDor.Views {
    public class AdpDataItem<T> : AdapterBase<T> where T : DataItem {
        /// <summary>
        /// Same as the other constructor with the empty item disabled.
        /// </summary>
        public AdpDataItem(AdapterHostInfo hostInfo, IList<T> items) : base(hostInfo, items, false) {
        }

        public AdpDataItem(AdapterHostInfo hostInfo, IList<T> items,bool enableEmptyItem) : base(hostInfo, items, enableEmptyItem) {
        }

        protected virtual int GetLayout() => Resource.Layout.AdpDataItem;
        protected virtual int GetSelectedLayout() => Resource.Layout.AdpDataItemSelected;


        public override View GetView(int position, View convertView,
                                     ViewGroup parent) {

            var item = GetItemAtPosition(position);
            var convView = convertView;
            var itmtype = GetItemViewType(position);

            // Rows are reused only when their Tag stores the same view type.
            if(convView == null || (int)convView.Tag != itmtype) {
                convView = itmtype == 0 ? Context.LayoutInflater.Inflate(GetSelectedLayout(), null) : Context.LayoutInflater.Inflate(GetLayout(), null);
                convView.Tag = itmtype;
            }

            var loBackground = (View)convView.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            loBackground.Tag = position.ToJavaObject();
            loBackground.SetOnClickListener(this);

            // A null Data leaves tvId empty through the null-conditional call.
            convView.FindViewById<TextView>(Resource.Id.tvId).Text = item.Data?.ToString();
            convView.FindViewById<TextView>(Resource.Id.tvText).Text = item.Text;
            return convView;
        }
    }
}
