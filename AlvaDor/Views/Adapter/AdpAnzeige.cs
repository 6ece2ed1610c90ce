/*
 * Binds IKesa records to rows that show their Anzeige text. Rows of view type 0 use the selected
 * layout and all other rows use the normal one; subclasses can swap either layout through the two
 * virtual methods. On every bind, the row's background is tagged with its current position and the
 * adapter is registered as its click listener.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using BriteDor;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;


namespace AlvaDor.Views.Adapter
{
    public class AdpAnzeige : AdapterBase<IKesa>
    {
        /// <summary>
        /// Builds the adapter without the empty placeholder item.
        /// </summary>
        public AdpAnzeige(AdapterHostInfo hostInfo, IList<IKesa> items) :
          base(hostInfo, items, false)
        {
        }

        public AdpAnzeige(AdapterHostInfo hostInfo, IList<IKesa> items, bool enableEmptyItem) :
        base(hostInfo, items, enableEmptyItem)
        {
        }


        /// <summary>
        /// Any layout returned here must contain loBackground, because GetView looks it up without
        /// a null check; txKennung is optional.
        /// </summary>
        protected virtual int GetLayout()
        {
            return Resource.Layout.AdpKennung;
        }

        protected virtual int GetSelectedLayout()
        {
            return Resource.Layout.AdpKennungSelected;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            IKesa item = GetItemAtPosition(position);

            View view = convertView;
            int viewType = GetItemViewType(position);

            // Rows inflated for the other view type are discarded, so selected and normal rows
            // never share a layout.
            if (view == null || (int)view.Tag != viewType)
            {
                if (viewType == 0)
                {
                    view = Context.LayoutInflater.Inflate(GetSelectedLayout(), null);
                }
                else
                {
                    view = Context.LayoutInflater.Inflate(GetLayout(), null);
                }
                view.Tag = viewType;
            }

            View v = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            // The position is re-stored on every bind because recycled rows move to new positions;
            // a click can then be traced to the row's current item.
            v.Tag = ObjectExtension.ToJavaObject<int>(position);
            v.SetOnClickListener(this);
            TextView text = view.FindViewById<TextView>(Resource.Id.txKennung);
            // A subclass layout may omit txKennung, in which case no text is set.
            if (text != null)
            {
                text.Text = item.Anzeige;
            }
            return view;
        }
    }
}
