/*
 * Shows each record's fields as a column of clickable TextViews that are built once per row view.
 * The first time a view is used, one TextView is added per field, with ids counting up from 0, and
 * the container is marked through its Tag. Later uses of the same view find those TextViews by id
 * and only replace their text. A tap on any field raises the row-click event with that TextView as
 * the item.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using System;
using LorleVel;
using QuaneNo;
using ValreVio;
using QuaneNo.Records;
using MeldaVex;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;


namespace AlvaDor.Views
{
    public class AdapterFields : AdapterBase<RecordFields>
    {
        public AdapterFields(AdapterHostInfo hostInfo, IDetail<RecordFields> datamodul, bool enableEmptyItem = false) 
            : base(hostInfo, datamodul, enableEmptyItem)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RecordFields record = Items[position];
            View view = convertView;

            int viewType = GetItemViewType(position);
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpFields, null);
            }

            LinearLayout loBackground = view.FindViewById<LinearLayout>(Resource.Id.loBackground);
            if(viewType == (int)RecordTyp.Selected)
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_selected);

            // A null Tag means the container has no field views yet. The value 1 set below marks
            // it as built.
            if (loBackground.Tag == null)
            {
                int iOnClick = 0;
                foreach (DataField field in record.Fields)
                {
                    TextView tx = new TextView(Context);
                    tx.SetPadding(5, 0, 0, 0);
                    tx.Text = field.Value?.ToString();
                    // The field name is stored on the TextView, so click handlers receive it with
                    // the sender.
                    tx.Tag = field.Name.ToJavaObject<String>();
                    // Ids are the field's index (0, 1, 2, and so on), which lets a recycled view
                    // find the same TextView again by field order.
                    tx.Id = iOnClick++;
                    tx.Clickable = true;
                    tx.Click += TvClick;
                    loBackground.AddView(tx);
                }
                loBackground.Tag = 1;
            }
            else
            {
                int iOutClick = 0;
                foreach (DataField field in record.Fields)
                {
                    // Relies on the recycled view having been built with the same field order.
                    // Fields without a matching TextView are skipped.
                    TextView tx = view.FindViewById<TextView>(iOutClick++);
                    if(tx != null)
                        tx.Text = field.Value?.ToString();
                }
            }

            return view;
        }

        void TvClick(object sender, EventArgs e)
        {
            // Passes the tapped TextView itself as the row item, with index 0.
            InvokeClickRowItem(sender, new GetRowItemEventArgs(0, sender));
        }
    }
}
