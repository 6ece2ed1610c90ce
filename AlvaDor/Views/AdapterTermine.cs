/*
 * Shows IRecTermin records as list rows and colours each row by whether it is still open and due
 * within 30 days. It formats each row's date with or without a time. Rows are recycled by view
 * type, and optional views are filled only when the layout has them. The btnBefund button carries
 * its record so OnClick can raise an open action. SetToCurrentDate lets a caller select the first
 * row whose date equals a given value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using BriteDor;
namespace AlvaDor.Views
{
    public class AdapterTermine : AdapterBase<IRecTermin>
    {
        #region Konstruktoren

        public AdapterTermine(AdapterHostInfo hostInfo, IDetail<IRecTermin> datamodul, IList<IRecTermin> items, bool enableEmptyItem = false) 
            : base(hostInfo, datamodul, items, enableEmptyItem)
        {
        }
        public AdapterTermine(AdapterHostInfo hostInfo, IDetail<IRecTermin> datamodul, bool enableEmptyItem = false)
            : base(hostInfo, datamodul, enableEmptyItem)
        {
        }
        #endregion
        #region Überschriebene Methoden

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            IRecTermin item = Items[position];

            View viewRow = convertView;
            int tipeView = GetItemViewType(position);
            if (viewRow == null || (int)viewRow.Tag != tipeView)
            {
                viewRow = Context.LayoutInflater.Inflate(tipeView == (int)TypeRows.rowSelected ? Resource.Layout.AdpTermineSelected : Resource.Layout.AdpTermine, null);
                viewRow.Tag = tipeView;
            }
            RelativeLayout loBackground = viewRow.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            // An open item (no Erledigtid) whose Faelligbis lies before now plus 30 days gets the
            // kehrung_T end colour, for example one due in 20 days or already overdue. One due in
            // 40 days, or one already done, gets kehrung_nicht_faellig instead.
            if (item.Erledigtid == null && DateTime.Now.AddDays(30) > item.Faelligbis)
            {
                base.SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_T)), TypGradient.gradientBottom);
            }
            else
            {
                base.SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_nicht_faellig)), TypGradient.gradientBottom);
            }
            if (item.Datum != null)
            {
                // The time is added only when the hour is not zero, so 14:30 is shown with its
                // time but 00:30 appears as a date alone.
                viewRow.FindViewById<TextView>(Resource.Id.txTeDatum).Text = item.Datum.Value.Hour != 0
                        ? item.Datum.Value.ToString("ddd, dd.MM.yyyy HH:mm")
                        : item.Datum.Value.ToString("ddd, dd.MM.yyyy");
            }
            viewRow.FindViewById<TextView>(Resource.Id.txTeBezeichnung).Text = item.Bezeichnung;
            TextView txTermintyp = viewRow.FindViewById<TextView>(Resource.Id.txTeTyp);
            // Layouts with a txTeTyp view show the type there. Layouts without it show the type in
            // the title field instead, but only when Bezeichnung is empty.
            if (txTermintyp != null)
            {
                txTermintyp.Text = item.TextTermintyp;
            }
            else if (string.IsNullOrEmpty(item.Bezeichnung))
            {
                viewRow.FindViewById<TextView>(Resource.Id.txTeBezeichnung).Text = item.TextTermintyp;
            }
            TextView txReferenz = viewRow.FindViewById<TextView>(Resource.Id.txReferenz);
            if (txReferenz != null)
            {
                txReferenz.Text = item.Referenz;
            }
            TextView txText = viewRow.FindViewById<TextView>(Resource.Id.txTeText);
            if (txText != null)
            {
                txText.Text = item.Anzeige;
            }
            ImageButton btnTeBefund = viewRow.FindViewById<ImageButton>(Resource.Id.btnBefund);
            if (btnTeBefund != null)
            {
                // The button is hidden when the record has no Formular, yet it still receives its
                // record and click listener.
                btnTeBefund.Visibility = string.IsNullOrEmpty(item.Formular) ? ViewStates.Invisible : ViewStates.Visible;
                btnTeBefund.Tag = item.ToJavaObject();
                btnTeBefund.SetOnClickListener(this);
            }
            return viewRow;
        }

        public override void OnClick(View v)
        {
            if (v.Id == Resource.Id.btnBefund)
            {
                // Rebuilds the record that GetView stored on the button and reports it with the
                // tpOpen action.
                IRecTermin item = v.Tag.ToNetObject<IRecTermin>();
                InvokeClickRowItem(this, new GetRowItemEventArgs((int)MultiAction.tpOpen, item));
            }
            else
            {
                base.OnClick(v);
            }
        }
        #endregion
        #region Methoden

        /// <summary>
        /// Returns false for a null date, or when no item's Datum equals it exactly, time included.
        /// Otherwise it finds the first match's position through its key id, selects that position
        /// and returns true.
        /// </summary>
        public bool SetToCurrentDate(DateTime? date)
        {
            if (date == null)
            {
                return false;
            }
            IRecTermin item = Items.FirstOrDefault(p => date.Equals(p.Datum));
            if (item == null)
            {
                return false;
            }
            int index = GetPosForId(item.GetKeyId());
            SetSelectedPosition(index, true);
            return true;
        }

        #endregion
    }
}
