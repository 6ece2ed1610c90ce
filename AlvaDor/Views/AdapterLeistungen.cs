/*
 * Builds list rows for service records: each row uses a one- or two-line layout fixed at
 * construction, a background that marks the selected row, and the record's quantity, label and
 * sweep counts, plus its schema where the layout holds a field for it.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBLoader;

namespace AlvaDor.Views
{
    /// <summary>
    /// Zeilen der Leistungen eines Termins: Stück, Bezeichnung und gemachte/vorgesehene Kehrungen; zweizeilig steht das
    /// Kehrschema der Monate in einer zweiten Zeile
    /// </summary>
    public class AdapterLeistungen : AdapterBase<RecordLeistung>
    {
        /// <summary>
        /// Fixed per adapter; picks AdpLeistungZweizeilig over AdpLeistung for every row.
        /// </summary>
        private readonly bool zweizeilig;

        #region Konstruktoren

        public AdapterLeistungen(AdapterHostInfo hostInfo, IDetail<RecordLeistung> datamodul, bool enableEmptyItem, bool zweizeilig)
            : base(hostInfo, datamodul, enableEmptyItem)
        {
            this.zweizeilig = zweizeilig;
        }
        #endregion

        #region Überschriebene Methoden

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RecordLeistung item = Items[position];

            View viewRow = convertView;
            int tipeView = GetItemViewType(position);
            // A recycled row is reused only if its Tag holds the same row type, so a selected-row
            // view is not reused for a plain row; otherwise a fresh row is inflated and tagged.
            if (viewRow == null || (int)viewRow.Tag != tipeView)
            {
                viewRow = Context.LayoutInflater.Inflate(zweizeilig ? Resource.Layout.AdpLeistungZweizeilig : Resource.Layout.AdpLeistung, null);
                viewRow.Tag = tipeView;
            }
            RelativeLayout loBackground = viewRow.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            // Selected rows get the selection shape; all others a bottom gradient between the
            // adapter start and end colours.
            if (tipeView == (int)TypeRows.rowSelected)
            {
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_selected);
            }
            else
            {
                SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterStartColor)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterEndColor)), TypGradient.gradientBottom);
            }
            viewRow.FindViewById<TextView>(Resource.Id.txLstStk).Text = item.AnzStk;
            viewRow.FindViewById<TextView>(Resource.Id.txLstBezeichnung).Text = item.AnzBezeichnung;
            viewRow.FindViewById<TextView>(Resource.Id.txLstKehrungen).Text = item.TxtKehrungen;
            TextView txSchema = viewRow.FindViewById<TextView>(Resource.Id.txLstText);
            // A layout without txLstText yields null here, so the schema is only written where
            // that field exists.
            if (txSchema != null)
            {
                txSchema.Text = item.KehrSchema;
            }
            return viewRow;
        }
        #endregion
    }
}
