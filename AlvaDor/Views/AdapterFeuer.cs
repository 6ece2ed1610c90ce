/*
 * Binds RecordKessel entries from an IDetail data module to list rows. GetView reuses or inflates
 * a selected or normal layout and colours the background by record state when
 * ChangeBackgroundOnSelect is set. It then fills the text fields and skips any the layout lacks.
 * Clicks on the row background and on btnBefund both come to OnClick. A btnBefund press becomes a
 * row-item event with request SelectFormular20010, and every other click goes to base.OnClick.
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
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using static Android.Views.View;

namespace AlvaDor.Views {
    /// <summary>
    /// SimpleAdapter für RecordKessel (WFeuerstaette)
    /// </summary>
    public class AdapterFeuer : AdapterBase<RecordKessel> {

        /// <summary>
        /// Read once in the constructor, so changing the AuswahlMessdatum setting later does not
        /// affect an adapter already built.
        /// </summary>
        private readonly bool showFaelligeMessung;


        /// <summary>
        /// SimpleAdapter für RecordKessel (WFeuerstaette)
        /// </summary>
        /// <param name="hostInfo"></param>
        /// <param name="datamodul"></param>
        /// <param name="enableEmptyItem"></param>
        public AdapterFeuer(AdapterHostInfo hostInfo, IDetail<RecordKessel> datamodul, bool enableEmptyItem = false) : base(hostInfo, datamodul, enableEmptyItem) {
            // Only the value 1 switches the measurement column to the next due date; any other
            // value shows the last measurement.
            showFaelligeMessung = Ctrl.DevInfo.Config.AndroidSettings.AuswahlMessdatum == 1;
        }

        /// <inheritdoc/>
        public override View GetView(int position, View? convertView, ViewGroup parent) {
            var item = GetItemAtPosition(position);
            View? v = convertView;
            
            int t = GetItemViewType(position); // 0/1 => Selected(fett) / Normal

            // A recycled view's Tag holds the view type it was inflated for, so a view of the
            // other type is inflated fresh rather than reused with the wrong layout.
            if (v == null || (int)v.Tag! != t) {
                v = Context.LayoutInflater.Inflate(GetLayout(t), null)!;
                v.Tag = t;
            }

            // Tagging the background with its position and listening here sends row taps through
            // OnClick, which passes every click other than btnBefund to base.OnClick.
            RelativeLayout b = v.FindViewById<RelativeLayout>(Resource.Id.loBackground)!;
            b.Tag = position.ToJavaObject<int>();
            b.SetOnClickListener(this);

            if (ChangeBackgroundOnSelect) {

                // Checked in order, so Altanlage wins over PruefungFaellig, which wins over
                // JetztGeprueft; a record that is both Altanlage and PruefungFaellig gets the
                // kessel_altanlage end colour.
                if (item.Altanlage) {
                    SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                        new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kessel_altanlage)), TypGradient.TopDown);
                }else if (item.PruefungFaellig) {
                    SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                        new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kessel_faellig)), TypGradient.TopDown);
                } else if (item.JetztGeprueft) {
                    SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                        new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kessel_erledigt)), TypGradient.TopDown);
                } else {
                    SetBackground(b, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                        new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kessel_nicht_faellig)), TypGradient.TopDown);
                }
            }

            // These three views are dereferenced with !, so both layouts must contain them.
            v.FindViewById<TextView>(Resource.Id.txFeNr)!.Text = item.Bezeichnung;
            // Typbezeichnung "Therme" with VerwendeteAnlagenNummer "12" gives "Therme (12)"; an
            // empty or null number leaves the bare type name.
            v.FindViewById<TextView>(Resource.Id.txFeBezeichnung)!.Text = item.Typbezeichnung + (string.IsNullOrEmpty(item.VerwendeteAnlagenNummer) ? "": " (" + item.VerwendeteAnlagenNummer+")");
            if (showFaelligeMessung) {
                // The "F:" prefix stays even when no next measurement is set, giving just "F:".
                v.FindViewById<TextView>(Resource.Id.txFeMessung)!.Text = "F:" + (item.NaechsteMessung.HasValue ? item.NaechsteMessung.Value.ToString("dd.MM.yyyy"):"");
            } else {
                v.FindViewById<TextView>(Resource.Id.txFeMessung)!.Text = item.LetzteMessung.HasValue ? item.LetzteMessung.Value.ToString("dd.MM.yyyy") : "";
            }

            // From here on each view is optional, and a layout without it is skipped.
            TextView? k = v.FindViewById<TextView>(Resource.Id.txFeHersteller);
            if (k != null) {
                k.Text = item.Kesselhersteller;
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeType);
            if (k != null) {
                k.Text = item.W_type;
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeBaujahr);
            if (k != null) {
                k.Text = item.W_baujahr.ToString();
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeKw);
            if (k != null) {
                // A missing Nennleistung_max shows an empty text; a value of 24 shows "24kW".
                k.Text = !item.Nennleistung_max.HasValue ? "" : item.Nennleistung_max.ToString() + "kW";
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeBrennstoff);
            if (k != null) {
                k.Text = item.Brennstofftyp;
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeAnlNr);
            if (k != null) {
                k.Text = item.VerwendeteAnlagenNummer;
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeTuer);
            if (k != null) {
                // With no Partei, or below with no Benutzer, the text is set to null.
                k.Text = item.Partei?.StiegeGeschossTuer;
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeParteiname);
            if (k != null) {
                k.Text = item.Benutzer?.Titelname;
            }

            k = v.FindViewById<TextView>(Resource.Id.txFeLage);
            if (k != null) {
                k.Text = item.W_lage;
            }

            ImageButton? btn = v.FindViewById<ImageButton>(Resource.Id.btnBefund);
            if (btn != null) {
                // The record travels in the button's Tag so OnClick can read it back without a
                // position lookup.
                btn.Tag = item.ToJavaObject<RecordKessel>();
                btn.SetOnClickListener(this);
            }
            return v;
        }

        /// <inheritdoc/>
        public override void OnClick(View v) {
            if (v.Id == Resource.Id.btnBefund) {
                var item = v.Tag.ToNetObject<RecordFeuer>();

                // Returning here keeps the button press away from base.OnClick.
                InvokeClickRowItem(this, new GetRowItemEventArgs((int)RequestTypes.SelectFormular20010, item));
                return;
            }
            base.OnClick(v);
        }

        /// <summary>
        /// Überschreibbar angebbar, welches Layout verwendet werden soll 
        /// </summary>
        protected virtual int GetLayout(int viewType) {
            // View type 0 maps to the selected layout; every other value falls back to the normal
            // one.
            switch (viewType) {
                case 0:     //Selected
                    return Resource.Layout.AdpFeuerSelected;
                default:    //Item Normal
                    return Resource.Layout.AdpFeuer;
            }
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordKessel GetEmptyItem() {
            // A new RecordKessel is made on every call.
            return new RecordKessel();
        }
    }
}
