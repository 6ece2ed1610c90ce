/*
 * Binds RecordFang records to list rows, using a detailed layout for the selected row and a
 * compact one for all others. GetView reuses a recycled row only when its tagged view type
 * matches. For the selected row it fills the extra fields and stores the record on the btnBefund
 * button. OnClick later reads that record back and raises an open action through
 * InvokeClickRowItem. Every other click goes to the base adapter.
 */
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
    public class AdapterFang : AdapterBase<RecordFang>
    {
        #region Konstruktoren

        public AdapterFang(AdapterHostInfo hostInfo, IDetail<RecordFang> datamodul, bool enableEmptyItem = false)
            : base(hostInfo, datamodul, enableEmptyItem)
        {
        }
        #endregion
        #region Überschriebene Methoden

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RecordFang item = Items[position];

            View viewRow = convertView;
            int tipeView = GetItemViewType(position);
            // A recycled row is reused only if its Tag holds the same view type. Otherwise a
            // selected and an unselected row could swap layouts, so a fresh row is inflated and
            // tagged with its type.
            if (viewRow == null || (int)viewRow.Tag != tipeView)
            {
                viewRow = Context.LayoutInflater.Inflate(GetLayout(tipeView), null);
                viewRow.Tag = tipeView;
            }
            RelativeLayout loBackground = viewRow.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            if (tipeView == (int)TypeRows.rowSelected)
            {
                // Only the selected layout fills Fangsystem, Baustoff, Querschnitt, Fanghoehe and
                // the button. Each lookup is null-checked, so a layout missing one of these views
                // still binds.
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_selected);
                TextView txSystem = viewRow.FindViewById<TextView>(Resource.Id.txSystem);
                if (txSystem != null)
                {
                    txSystem.Text = item.Fangsystem;
                }
                txSystem = viewRow.FindViewById<TextView>(Resource.Id.txBaustoff);
                if (txSystem != null)
                {
                    txSystem.Text = item.Baustoff;
                }
                txSystem = viewRow.FindViewById<TextView>(Resource.Id.txDurchm);
                if (txSystem != null)
                {
                    txSystem.Text = item.Querschnitt;
                }
                txSystem = viewRow.FindViewById<TextView>(Resource.Id.txHoehe);
                if (txSystem != null)
                {
                    // An empty Fanghoehe gives an empty text, and a value such as 12 is shown as
                    // "12m".
                    txSystem.Text = item.Fanghoehe == null ? "" : item.Fanghoehe.ToString() + "m";
                }

                ImageButton btnTeBefund = viewRow.FindViewById<ImageButton>(Resource.Id.btnBefund);
                if (btnTeBefund != null)
                {                    
                    MhFunctions.GetVersionNumber("3.5.10"); 
                    // The record is stored on the button as a Java object so OnClick can turn it
                    // back into a RecordFang without looking up the row position.
                    btnTeBefund.Tag = item.ToJavaObject();
                    btnTeBefund.SetOnClickListener(this);
                }
            }
            else
            {
                SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterStartColor)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterEndColor)), TypGradient.gradientBottom);
            }
            // These two views are filled without a null check, so both the selected and the plain
            // layout must contain them.
            viewRow.FindViewById<TextView>(Resource.Id.txFaNr).Text = item.Bezeichnung;
            viewRow.FindViewById<TextView>(Resource.Id.txFaBezeichnung).Text = item.Typbezeichnung;
            return viewRow;
        }

        public override void OnClick(View v)
        {
            if (v.Id == Resource.Id.btnBefund)
            {
                // Rebuilds the record that GetView stored on the button and reports it with the
                // tpOpen action.
                RecordFang item = v.Tag.ToNetObject<RecordFang>();
                InvokeClickRowItem(this, new GetRowItemEventArgs((int)MultiAction.tpOpen, item));
            }
            else
            {
                base.OnClick(v);
            }
        }

        protected int GetLayout(int viewType)
        {
            // View type 0 picks the selected layout, and any other type picks the plain one.
            return viewType == 0 ? Resource.Layout.AdpFangSelected : Resource.Layout.AdpFang;
        }
        #endregion

    }
}
