/*
 * Lists EMangelinhalt entries for selection, showing Nummer and Titel in every row and Inhalt only
 * where the layout has a view for it. The selected row uses its own layout. A recycled row is kept
 * only when its tagged view type matches, so the two layouts are never mixed up.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;
using BriteDor;

namespace AlvaDor.Views
{
    public class AdpMangelauswahl : AdapterBase<EMangelinhalt>
    {
        #region Konstruktoren

        public AdpMangelauswahl(AdapterHostInfo hostInfo, IList<EMangelinhalt> items) : base(hostInfo, items, false)
        {
        }

        #endregion
        #region Überschriebene Methoden

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            EMangelinhalt item = GetItemAtPosition(position);

            View viewRow = convertView;
            int tipeView = GetItemViewType(position);
            if (viewRow == null || (int)viewRow.Tag != tipeView)
            {
                if (tipeView == (int)TypeRows.rowSelected)
                {
                    viewRow = Context.LayoutInflater.Inflate(Resource.Layout.AdpMangelauswahlSelected, null);
                }
                else
                {
                    viewRow = Context.LayoutInflater.Inflate(Resource.Layout.AdpMangelauswahl, null);
                }
                viewRow.Tag = tipeView;
            }
            // Nummer and Titel are set without a null check, so both layouts must contain these
            // views, while txMaInhalt may be missing from either one.
            viewRow.FindViewById<TextView>(Resource.Id.txMaMangelNr).Text = item.Nummer;
            viewRow.FindViewById<TextView>(Resource.Id.txMaTitel).Text = item.Titel;
            TextView txInhalt = viewRow.FindViewById<TextView>(Resource.Id.txMaInhalt);
            if (txInhalt != null)
            {
                txInhalt.Text = item.Inhalt;
            }
            return viewRow;
        }

        #endregion
    }
}
