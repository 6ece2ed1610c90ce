/*
 * Binds RecordMangel entries to list rows and lets the row's buttons change them. GetView reuses
 * or inflates a selected or normal layout, colours the background from the record's state on every
 * bind, and fills whichever text views the layout has. It also tags the btnBehoben, btnFoto and
 * btnStatus buttons with the record. OnClick then toggles Behoben, raises form request
 * ShowForm21011, or switches the status and redraws the list. Any other click, including one on
 * the position-tagged row background, goes to base.OnClick.
 */
#nullable enable



using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using static Android.Views.View;

namespace AlvaDor.Views {
    /// <summary>
    /// SimpleAdapter für RecMangel (WMangel)
    /// </summary>
    public class AdapterMangel : AdapterBase<RecordMangel> {
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdapterMangel(AdapterHostInfo hostInfo, IDetail<RecordMangel> datamodul, bool enableEmptyItem = false) : base(hostInfo,datamodul,enableEmptyItem) {
        }

        /// <inheritdoc/>
        public override View GetView(int position, View? convertView, ViewGroup? parent) {
            // The record is taken straight from Items by position.
            RecordMangel item = Items[position];
            View? v = convertView;
            int t = GetItemViewType(position); // 0/1 => Selected(fett) / Normal

            // The recycled view's Tag holds its view type; on a mismatch the layout for type t is
            // inflated, where 0 is the selected layout.
            if (v == null || (int)v.Tag! != t) {
                v = Context.LayoutInflater.Inflate(t == 0 ? Resource.Layout.AdpMangelSelected : Resource.Layout.AdpMangel, null)!;
                v.Tag = t;
            }
            
            RelativeLayout b = v.FindViewById<RelativeLayout>(Resource.Id.loBackground)!;
            b.Tag = position.ToJavaObject<int>();
            // Tagging the background with the position and listening here sends row taps through
            // OnClick on to base.OnClick.
            b.SetOnClickListener(this);

            // Colouring runs on every bind, with no ChangeBackgroundOnSelect check. The branches
            // run in order, so Behoben beats Lebensgefahr and both beat Status; a fixed defect
            // with Lebensgefahr set shows the mangel_behoben colour.
            if (item.Behoben) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_behoben)), TypGradient.TopDown);
            } else if(item.Lebensgefahr) {
                // Both gradient ends use mangel_lebensgefahr, giving a flat fill.
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_lebensgefahr)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_lebensgefahr)), TypGradient.TopDown);
            } else if (item.Status==TMangelStatus.Mangel) {
                // Each tested TMangelStatus gets a white-to-status gradient, from mangel_status_0
                // through mangel_status_7 in the order tested below.
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_0)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.Erfuellt) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_1)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.AW_Erforderlich) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_2)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.AW_Beantragt) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_3)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.AW_Erledigt) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_4)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.LebensgefahrGT) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_5)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.LebensgefahrAW_Erledigt) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_6)), TypGradient.TopDown);
            } else if (item.Status == TMangelStatus.Info) {
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_status_7)), TypGradient.TopDown);
            } else {
                // Any status not tested above falls back to mangel_aktiv.
                SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.mangel_aktiv)), TypGradient.TopDown);
            }

            // Every text view is optional here, so either layout may leave any of them out.
            TextView? tv = v.FindViewById<TextView>(Resource.Id.txMgNr);
            if(tv != null) {
                tv.Text = item.Nummer;
            }

            tv = v.FindViewById<TextView>(Resource.Id.txMgTitel);
            if(tv != null) {
                tv.Text = item.Titel;
            }

            tv = v.FindViewById<TextView>(Resource.Id.txMgInhalt);
            if(tv != null) {
                tv.Text = item.Text;
            }

            tv = v.FindViewById<TextView>(Resource.Id.txStatus);
            if(tv != null) {
                tv.Text = item.StatusText;
            }

            tv = v.FindViewById<TextView>(Resource.Id.txZuordnung);
            if(tv != null) {
                tv.Text = item.Zuordnung;
            }

            // All three buttons carry the record in their Tag so OnClick can act on it directly.
            ImageButton? btn = v.FindViewById<ImageButton>(Resource.Id.btnBehoben);
            if (btn != null) {
                btn.Tag = item.ToJavaObject<RecordMangel>();
                btn.SetOnClickListener(this);
            }
            btn = v.FindViewById<ImageButton>(Resource.Id.btnFoto);
            if (btn != null) {
                btn.Tag = item.ToJavaObject<RecordMangel>();
                btn.SetOnClickListener(this);
            }
            btn = v.FindViewById<ImageButton>(Resource.Id.btnStatus);
            if (btn != null) {
                btn.Tag = item.ToJavaObject<RecordMangel>();
                btn.SetOnClickListener(this);
            }
            return v;
        }

        /// <inheritdoc/>
        public override void OnClick(View v) {
            if (v.Id == Resource.Id.btnBehoben) {
                var item = v.Tag.ToNetObject<RecordMangel>();
                // Since Behoben is tested first when colouring, toggling it switches the row
                // between the mangel_behoben colour and its status or Lebensgefahr colour on the
                // next bind.
                item.Behoben = !item.Behoben;

                SetSelectedPosition(-1, true);
                return;
            } else if (v.Id == Resource.Id.btnFoto) {
                var item = v.Tag.ToNetObject<RecordMangel>();
                // Raises a row-item event with request ShowForm21011 and the record, leaving the
                // handling to the listener.
                InvokeClickRowItem(this, new GetRowItemEventArgs((int)RequestTypes.ShowForm21011, item));
                return;
            } else if (v.Id == Resource.Id.btnStatus) {
                var mangel = v.Tag.ToNetObject<RecordMangel>();
                // NotifyDataSetChanged after SwitchStatus rebinds the rows, so the background and
                // StatusText are drawn anew from the record.
                mangel.SwitchStatus();
                NotifyDataSetChanged();
                return;
            }
            // Clicks on the tagged row background, or any other view, reach the base handler.
            base.OnClick(v);
        }
    }
}
