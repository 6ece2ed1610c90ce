/*
 * Builds the rows of a ListView showing document page previews, with an info header for the
 * current report. GetView decides per row between a header, filled from the report currently being
 * edited in DtBefund, and a page row showing the item's Preview bitmap. It tags each view "INFO"
 * or "PREVIEW" and sends every click to this adapter.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AlvaDor.Engine;
using BriteDor;
using System;
using System.Collections.Generic;
using System.Globalization;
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
    public class AdapterPdfVorschau : AdapterBase<IPreview>
    {
        #region ctor
        public AdapterPdfVorschau(AdapterHostInfo hostInfo, IList<IPreview> datamodul, bool enableEmptyItem = false)
            : base(hostInfo, datamodul, enableEmptyItem)
        {
        }
        #endregion

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Gives zero when this row is the first visible one. For example, FirstVisiblePosition
            // 3 and position 3 give 0. The parent is assumed to be a ListView.
            int firstItemPosition = ((ListView)parent).FirstVisiblePosition - position;

            IPreview item = Items[position];
            View view;
            // The header is used in two cases: for position 0 while the list is scrolled so row 1
            // is first visible, or for an item without a preview image that is itself the first
            // visible row.
            if (position == 0 && ((ListView)parent).FirstVisiblePosition == 1 || (item.Preview == null && firstItemPosition == 0))
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpBefundHeader, null);

                // Reads the record set as edit record elsewhere, for example by
                // AdapterBefundVorlage's request button. Without one, the header stays unfilled
                // and untagged.
                RecordBefund befund = Ctrl.Dm.DmObjekt.DtBefund.GetEditRecord();
                if (befund != null)
                {
                    if (befund.DateiVorhanden == true)
                    {
                        view.FindViewById<ImageView>(Resource.Id.ivNoFile).Visibility = ViewStates.Gone;
                        view.FindViewById<TextView>(Resource.Id.txBfName).Text = befund.Name;
                    }
                    else
                    {
                        // The no-file marker is shown only when the report's document is not
                        // present; the name is shown in both cases.
                        view.FindViewById<ImageView>(Resource.Id.ivNoFile).Visibility = ViewStates.Visible;
                        view.FindViewById<TextView>(Resource.Id.txBfName).Text = befund.Name;
                    }
                    view.FindViewById<TextView>(Resource.Id.txBfArt).Text = befund.Art;
                    view.FindViewById<TextView>(Resource.Id.txBfDatum).Text = befund.Datum?.ToString("dd.MM.yyyy HH:mm") ?? "";
                    view.FindViewById<TextView>(Resource.Id.txBfLetzteAenderung).Text = befund.Letzteaenderung?.ToString("dd.MM.yyyy HH:mm") ?? "";
                    view.FindViewById<TextView>(Resource.Id.txBfNr).Text = befund.Nr.ToString();
                    view.FindViewById<TextView>(Resource.Id.txbfVersion).Text = "V" + befund.Version.ToString("0.0000", CultureInfo.InvariantCulture);
                    view.Tag = "INFO";
                }
            }
            else
            {

                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpBefundPage, null);

                // Preview is cast to an Android Bitmap. When it is null, the page layout is shown
                // without an image.
                var img = (Bitmap)item.Preview;
                if (img != null)
                    view.FindViewById<ImageView>(Resource.Id.previewPage).SetImageBitmap(img);
                view.Tag = "PREVIEW";
            }

            view.SetOnClickListener(this);
            return view;
        }
    }
}
