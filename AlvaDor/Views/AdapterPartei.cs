/*
 * Fills list rows for RecordPartei records inside the AdapterBase framework and turns button taps
 * into row-item events. GetView picks one of two layouts by view type and reuses a recycled row
 * only when its Tag holds the same type. It stores the position on the row background and the
 * record on the btnTel and btnBefund buttons. OnClick reads those tags back and raises
 * InvokeClickRowItem with code 155 for btnTel and 164 for btnBefund; GetParteiIdPosition maps an
 * id back to a list index.
 */
using Android.Content;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AlvaDor.Views;
using BriteDor;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using static AndroidX.Core.App.ActivityCompat;
using AbsResource = Android.Resource;

namespace AlvaDor.Views {
    public class AdapterPartei : AdapterBase<RecordPartei> {
        public AdapterPartei(AdapterHostInfo hostInfo, IDetail<RecordPartei> datamodul,
            bool enableEmptyItem = false) : base(hostInfo, datamodul, enableEmptyItem) {
        }

        protected override RecordPartei GetEmptyItem() {
            return new RecordPartei();
        }

        /// <summary>
        /// View type 0 gets the AdpParteiSelected layout; every other type falls back to AdpPartei.
        /// </summary>
        private int GetLayout(int viewType) {
            return viewType switch {
                0 => Resource.Layout.AdpParteiSelected,
                _ => Resource.Layout.AdpPartei,
            };
        }

        public override View GetView(int position, View convertView,
            ViewGroup parent) {
            var item = GetItemAtPosition(position);
            var convView = convertView;
            var itmtype = GetItemViewType(position);
            // A recycled row's Tag holds the view type it was inflated for, so a row of the other
            // type is dropped and a fresh one inflated instead of refilling the wrong layout.
            if (convView == null || (int) convView.Tag != itmtype) {
                convView = Context.LayoutInflater.Inflate(GetLayout(itmtype),
                    null);
                var loBackground = (View) convView.FindViewById<RelativeLayout>(
                    Resource.Id.loBackground);
                loBackground.Tag = position.ToJavaObject();
                loBackground.SetOnClickListener(this);

                if (itmtype == 0) {
                    loBackground.Background = ContextCompat.GetDrawable(
                        Android.App.Application.Context, Resource.Drawable.shape_selected);
                }
                else {
                    loBackground.Background = ContextCompat.GetDrawable(
                        Android.App.Application.Context, Resource.Drawable.shape_detail);
                }
                // Storing the type here is what the reuse check above compares against.
                convView.Tag = itmtype;
            }
            // The background is rebound to the current position on every call because a recycled
            // row may have shown another position; the click listener set at inflation stays.
            convView.FindViewById<RelativeLayout>(Resource.Id.loBackground).Tag =
                position.ToJavaObject();

            // Texts and buttons are filled only for a non-null item.
            if (item != null) {
                convView.FindViewById<TextView>(Resource.Id.txPaNr).Text =
                    item.Lfdnr.ToString();
                convView.FindViewById<TextView>(Resource.Id.txPaStGeTuer).Text =
                    item.StiegeGeschossTuer;
                convView.FindViewById<TextView>(Resource.Id.txPaName).Text =
                    item.Titelname;
                // The txKunde, btnTel and btnBefund lookups are null-checked, so a layout may
                // leave these views out.
                var txKunde = convView.FindViewById<TextView>(Resource.Id.txKunde);
                if (txKunde != null) txKunde.Text = item.Kunde;
                
                var btnTel = convView.FindViewById<ImageButton>(Resource.Id.btnTel);
                if (btnTel != null) {
                    // The phone button is hidden, not just disabled, when TelVorhanden finds no
                    // number.
                    btnTel.Visibility = !TelVorhanden(item)? ViewStates.Gone :ViewStates.Visible;
                    btnTel.Tag = item.ToJavaObject();
                    btnTel.SetOnClickListener(this);
                }
                // The btnTel variable is reused for btnBefund, which stays visible and carries the
                // record the same way.
                btnTel = convView.FindViewById<ImageButton>(Resource.Id.btnBefund);
                if (btnTel != null) {
                    btnTel.Tag = item.ToJavaObject();
                    btnTel.SetOnClickListener(this);
                }
            }
            return convView;
        }

        /// <summary>
        /// A button's Tag holds the record set in GetView; other views, such as the row background,
        /// go to base.OnClick.
        /// </summary>
        public override void OnClick(View v) {
            if (v.Id == Resource.Id.btnTel) {
                var record = v.Tag.ToNetObject<RecordPartei>();
                InvokeClickRowItem(this, new GetRowItemEventArgs(155, record));
            }
            else if(v.Id == Resource.Id.btnBefund) {
                var record = v.Tag.ToNetObject<RecordPartei>();
                InvokeClickRowItem(this, new GetRowItemEventArgs(164, record));
            }
            else {
                base.OnClick(v);
            }
        }

        /// <summary>
        /// RecordPartei is passed here as a RecPerson; true when at least one of Tel1, Tel2 or Tel3
        /// is non-empty, e.g. Tel1 and Tel2 empty with Tel3 set gives true.
        /// </summary>
        private bool TelVorhanden(RecPerson record) {
            return  !string.IsNullOrEmpty(record.Tel1) ||
                    !string.IsNullOrEmpty(record.Tel2) ||
                    !string.IsNullOrEmpty(record.Tel3);
        }


        /// <summary>
        /// Linear search over Items returning -1 for a null id or no match; with ids 4, 7, 9 and
        /// parteiId 7 it returns 1.
        /// </summary>
        public int GetParteiIdPosition(int? parteiId) {
            if(parteiId == null) return -1;
            for(var i = 0; i < Items.Count; i++)
                if(Items[i].Id.Equals(parteiId))
                    return i;
            return -1;
        }
    }
}
